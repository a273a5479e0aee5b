using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.User
{
    /// <summary>
    /// Contrat applicatif pour la correspondance SSO Windows ("ssowin").
    /// </summary>
    public interface ISsoWindowsManager : IManager<ssowin, uint>
    {
        /// <summary>
        /// Windows logins are matched on domain and user together.
        /// </summary>
        Task<string> GetUserCode(ILanteNiaDal dal, string domain, string user);
        /// <summary>
        /// Same domain and user lookup as GetUserCode, but returns the full user entity.
        /// </summary>
        Task<utilis> GetUser(ILanteNiaDal dal, string domain, string user);
    }
}
