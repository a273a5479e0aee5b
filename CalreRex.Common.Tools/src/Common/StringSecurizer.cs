/*
 * Extension methods that encrypt a string with EncryptionHelper and decrypt it back, both using
 * the same class-level Key.
 */
using Id.Common.Tools;

namespace CalreRex.Common.Tools.Common
{
    public static class StringSecurizer
    {
        private static string Key = "ENCRYPTION_KEY_PLACEHOLDER______";

        public static string StoreSecured(this string str)
        {
            return EncryptionHelper.EncryptString(Key, str);
        }

        /// <summary>
        /// Only recovers values produced by StoreSecured, since both use Key.
        /// </summary>
        public static string RetrieveFromStore(this string str)
        {
            return EncryptionHelper.DecryptString(Key, str);
        }
    }
}
