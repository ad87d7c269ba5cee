/*
 * Turns key/value parameters into an encrypted text key and back again. Encoding joins the pairs
 * into one string, encrypts its UTF-8 bytes with the injected AES service, and writes the result
 * as Base64 with three characters swapped. Decoding runs the same steps in reverse and splits the
 * text back into pairs. The AES service must be able to decrypt what it encrypted, or DecodeUlKey
 * fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using JetBrains.Annotations;


namespace CydeRo.Core
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature, ImplicitUseTargetFlags.WithMembers)]
    public class UlKeyEncodingService : IUlKeyEncodingService
    {
        #region Constants

        private const char ParameterSeparatorChar = (char)30; // Record Separator (30)
        private const char KeyValueSeparatorChar = (char)61;  // =

        #endregion

        #region Data Members

        private readonly INMAesEncryptionService _aesEncryptionService;

        #endregion

        #region Constructors

        public UlKeyEncodingService(INMAesEncryptionService aesEncryptionService)
        {
            _aesEncryptionService = aesEncryptionService;
        }

        #endregion

        #region IUlKeyEncodingService

        [UsedImplicitly]
        public string CreateEncodedUlKey(IList<KeyValuePair<string, string>> ulKeyData)
        {
            string ulKeyString = CreateUlKeyString(ulKeyData); 
            return ConvertToUlKey(ulKeyString);
        }

        /// <summary>
        /// Lets a model such as UnlockRecipeUlKey supply its own pairs, which are then encoded the
        /// same way.
        /// </summary>
        public string CreateEncodedUlKey(IUlKeyDataEncodable ulKeyDataEncodable)
        {
            return CreateEncodedUlKey(ulKeyDataEncodable.ToUlKeyData());
        }

        /// <summary>
        /// Invalid Base64 makes Convert throw a FormatException. Malformed parameters inside a
        /// valid key are dropped, not reported.
        /// </summary>
        public IList<KeyValuePair<string, string>> DecodeUlKey(string ulKey)
        {
            string ulKeyString = ConvertFromUlKey(ulKey);
            return CreateUlKeyData(ulKeyString);
        }

        #endregion

        #region Helper

        private string CreateUlKeyString(IList<KeyValuePair<string, string>> ulKeyData)
        {
            // IMPORTANT: All parameters are separated by one character (ParameterSeparatorChar).
            //            The parameters are unordered. 
            //            ATTENTION: The last parameter may NOT be terminated by a 1-character parameter separator!
            //                       Example: i=1<record separator char>m=known-plan<record separator char>k=1<record separator char>t=1407452924
            // COMPOSITION of an UL key string:
            // parameter <ParameterSeparatorChar> parameter <ParameterSeparatorChar> parameter <ParameterSeparatorChar> parameter.
            // Whereas:
            // - Parameter: is of form key<KeyValueSeparatorChar>value with
            //    -- key:   Identifying the type of the following value. Can consist of multiple characters.
            //    -- value: The value that is bound to the key. Can consist of multiple characters.
            //    -- KeyValueSeparatorChar: The key and the value is separate by exactly one KeyValueSeparatorChar.

            if (ulKeyData == null)
            {
                throw new ArgumentNullException("ulKeyData");
            }

            var sb = new StringBuilder();

            // Keys and values are not escaped, so they must not contain the record separator or
            // '=' if DecodeUlKey is to return the same pairs. An empty list gives an empty string,
            // and a null value leaves just "key=".
            int count = ulKeyData.Count;
            for (int i = 0; i < count; i++)
            {
                if (i != 0)
                {
                    sb.Append(ParameterSeparatorChar);
                }

                // Because the left operand is a string, + concatenates text. The pairs ("i","1")
                // and ("k","2") give "i=1", then the separator, then "k=2".
                sb.Append(ulKeyData[i].Key + KeyValueSeparatorChar + ulKeyData[i].Value);
            }

            return sb.ToString();
        }

        private IList<KeyValuePair<string, string>> CreateUlKeyData(string ulKeyString)
        {
            if (ulKeyString == null)
            {
                throw new ArgumentNullException("ulKeyString");
            } 

            // An empty input yields one empty component, which then fails the two-part test, so
            // the result is an empty list.
            string[] components = ulKeyString.Split(new[] { ParameterSeparatorChar });
            if (components == null)
            {
                return new List<KeyValuePair<string, string>>();                
            } 

            var keyValuePairs = new List<KeyValuePair<string, string>>();
            foreach (string parameter in components)
            {
                string[] keyValue = parameter.Split(new[] { KeyValueSeparatorChar });
                // Only parameters with exactly one '=' are kept. "m=" becomes ("m", ""), while
                // "a=b=c" or a part with no '=' is skipped. Duplicate keys are all kept, in input
                // order.
                if (keyValue != null && keyValue.Length == 2)
                {
                    keyValuePairs.Add(new KeyValuePair<string, string>(keyValue[0], keyValue[1]));
                }
            }

            return keyValuePairs;
        }

        private string ConvertToUlKey(string ulKeyString)
        {
            byte[] ulKeyData = Encoding.UTF8.GetBytes(ulKeyString);
            byte[] ulKeyEncryptedData = _aesEncryptionService.Encrypt(ulKeyData);
            return ConvertToModifiedBase64String(ulKeyEncryptedData);
        }

        private string ConvertFromUlKey(string ulKey)
        {
            byte[] encryptedData = ConvertFromModifiedBase64String(ulKey);
            byte[] decryptedData = _aesEncryptionService.Decrypt(encryptedData);

            return Encoding.UTF8.GetString(decryptedData, 0, decryptedData.Length);
        }

        /// <summary>
        /// Base64 output such as "ab+/==" becomes "ab._--", so the result uses only letters,
        /// digits, '.', '_' and '-'.
        /// </summary>
        private string ConvertToModifiedBase64String(byte[] data)
        {
            return Convert.ToBase64String(data)
                                    .Replace("+", ".")
                                    .Replace("/", "_")
                                    .Replace("=", "-");
        }

        private byte[] ConvertFromModifiedBase64String(string ulKeyString)
        {
            // Reverses the swaps before decoding. Standard Base64 never contains '.', '_' or '-',
            // so the mapping is one-to-one.
            return Convert.FromBase64String(ulKeyString.Replace(".", "+")
                                                       .Replace("_", "/")
                                                       .Replace("-", "="));
        }

        #endregion
    }
}
