/*
 * Extension methods that encrypt a string, and decrypt it back, through EncryptionHelper with one
 * fixed key shared by both.
 */
using Id.Common.Tools;

namespace Id.Cuverie.Info.Business.Tools
{
  public static class StringSecurizer
  {
    private const string Key = "REPLACE_WITH_32_CHARACTER_KEY___";

    public static string StoreSecured(this string str)
    {
      return EncryptionHelper.EncryptString(Key, str);
    }


    public static string RetrieveFromStore(this string str)
    {
      return EncryptionHelper.DecryptString(Key, str);
    }
  }
}
