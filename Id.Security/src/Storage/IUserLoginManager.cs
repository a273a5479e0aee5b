using BriroDor.Base;
using Id.Security.Base;

namespace Id.Security.Storage
{
    /// <summary>
    /// Data manager of the stored logins, keyed by their user token.
    /// </summary>
    public interface IUserLoginManager : IManager<UserLogin, string>
    {
    }
}
