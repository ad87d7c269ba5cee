/*
 * Holds the four fields of a recipe-unlock key and maps them to and from the single-letter
 * parameter pairs used by UlKeyEncodingService.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public class UnlockRecipeUlKey : IUlKeyDataEncodable
    {
        #region Constants

        private const string ContextOidKey = "i";
        private const string MethodKey = "m";
        private const string UnlockTypeOidKey = "k";
        private const string TimestampKey = "t";

        #endregion

        #region Constructors

        public UnlockRecipeUlKey()
        {
        }

        /// <summary>
        /// Unknown keys are ignored, and a null list leaves all defaults. When a key repeats, the
        /// last parsable value wins.
        /// </summary>
        public UnlockRecipeUlKey(IList<KeyValuePair<string, string>> ulKeyData)
        {
            if (ulKeyData == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> keyValuePair in ulKeyData)
            {
                int contextOid;
                // An id that fails int parsing, such as "abc" or a value beyond int range, leaves
                // the previous value, or 0 if there was none.
                if (string.Equals(keyValuePair.Key, ContextOidKey) && int.TryParse(keyValuePair.Value, out contextOid))
                {
                    ContextOid = contextOid;
                }

                if (string.Equals(keyValuePair.Key, MethodKey))
                {
                    Method = keyValuePair.Value;
                }

                int unlockTypeOid;
                if (string.Equals(keyValuePair.Key, UnlockTypeOidKey) && int.TryParse(keyValuePair.Value, out unlockTypeOid))
                {
                    UnlockTypeOid = unlockTypeOid;
                }

                if (string.Equals(keyValuePair.Key, TimestampKey))
                {
                    Timestamp = keyValuePair.Value;
                }
            }
        }

        #endregion

        #region Properties

        public int ContextOid { get; set; }

        public string Method { get; set; }

        public int UnlockTypeOid { get; set; }

        public string Timestamp { get; set; }

        #endregion

        #region IUlKeyDataEncodable

        /// <summary>
        /// Always returns all four pairs in the order i, m, k, t, and a null Method or Timestamp is
        /// passed on as a null value. With ContextOid 5 and UnlockTypeOid 2, the first and third
        /// pairs hold "5" and "2".
        /// </summary>
        public IList<KeyValuePair<string, string>> ToUlKeyData()
        {
            return new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>(ContextOidKey, ContextOid.ToString()),
                    new KeyValuePair<string, string>(MethodKey, Method),
                    new KeyValuePair<string, string>(UnlockTypeOidKey, UnlockTypeOid.ToString()),
                    new KeyValuePair<string, string>(TimestampKey, Timestamp)
                };
        }

        #endregion
    }
}
