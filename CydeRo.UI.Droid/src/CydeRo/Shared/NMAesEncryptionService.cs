/*
 * Encrypts and decrypts byte arrays with AES in CBC mode with PKCS7 padding. On each call the key
 * is parsed from the hex constant by GetKeyAsBytes. Encrypt and Decrypt set up AesManaged with
 * identical settings, which is what lets Decrypt reverse Encrypt's output.
 */
using System.IO;
using System.Security.Cryptography;
using CydeRo.Core;

namespace CydeRo.Shared
{
    public class NMAesEncryptionService : INMAesEncryptionService
    {
        private const string Key = "00000000 00000000 00000000 00000000 00000000 00000000 00000000 00000000";

        public byte[] Encrypt(byte[] data)
        {
            byte[] encryptedBytes;

            using (var myAes = new AesManaged())
            {
                myAes.Mode = CipherMode.CBC;
                myAes.BlockSize = 128;
                myAes.Padding = PaddingMode.PKCS7;
                myAes.IV = new byte[16];
                // The key must be 16, 24 or 32 bytes long, or this assignment throws.
                myAes.Key = GetKeyAsBytes();

                using (var memoryStream = new MemoryStream())
                {
                    using (var encryptor = myAes.CreateEncryptor())
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(data, 0, data.Length);
                        // Writes the padded last block, without which the output would lack its
                        // final block. Padding rounds up to whole 16-byte blocks, so 5 input bytes
                        // encrypt to 16 bytes and 16 input bytes encrypt to 32.
                        cryptoStream.FlushFinalBlock();
                    }

                    // ToArray still works after disposing the CryptoStream has closed
                    // memoryStream.
                    encryptedBytes = memoryStream.ToArray();
                }
            }

            return encryptedBytes;
        }

        public byte[] Decrypt(byte[] data)
        {
            byte[] decryptedBytes;

            using (var myAes = new AesManaged())
            {
                myAes.Mode = CipherMode.CBC;
                myAes.BlockSize = 128;
                myAes.Padding = PaddingMode.PKCS7;
                myAes.IV = new byte[16];
                myAes.Key = GetKeyAsBytes();

                using (var memoryStream = new MemoryStream())
                {
                    using (var memoryStreamData = new MemoryStream(data))
                    using (var decryptor = myAes.CreateDecryptor())
                    using (var cryptoStream = new CryptoStream(memoryStreamData, decryptor, CryptoStreamMode.Read))
                    {
                        int data2;
                        // Reads until -1 and the padding is stripped during the read. A final
                        // block without valid PKCS7 padding makes the read throw a
                        // CryptographicException.
                        while ((data2 = cryptoStream.ReadByte()) != -1)
                        {
                            memoryStream.WriteByte((byte) data2);
                        }
                    }

                    decryptedBytes = memoryStream.ToArray();
                }
            }

            return decryptedBytes;
        }

        private byte[] GetKeyAsBytes()
        {
            // Spaces in the constant are only separators and are removed before parsing.
            var key = Key.Replace(" ", "");
            var numChars = key.Length;

            var bytes = new byte[numChars / 2];
            for (var i = 0; i < numChars; i += 2)
            {
                // Each two hex digits form one byte, so "0A1F" gives {10, 31}. An odd digit count
                // makes the last Substring throw.
                bytes[i / 2] = System.Convert.ToByte(key.Substring(i, 2), 16);
            }

            return bytes;
        }
    }
}
