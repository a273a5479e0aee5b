/*
 * Holds a validated user's identifier, display and short names, and authentication method.
 */
namespace CalreRex.Info.Service.Auth
{
    public class UserDescription
    {
        public string Identifier { get; set; }
        public string DisplayName { get; set; }
        public string ShortName { get; set; }
        public string AuthMethod { get; set; }
    }
}
