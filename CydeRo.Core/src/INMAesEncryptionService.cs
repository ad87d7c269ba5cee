/*
 * Encrypts and decrypts byte arrays. No key or IV is passed in, so each implementation supplies
 * its own.
 */
namespace CydeRo.Core
{
    public interface INMAesEncryptionService
    {
        byte[] Encrypt(byte[] data);
        byte[] Decrypt(byte[] data);
    }
}
