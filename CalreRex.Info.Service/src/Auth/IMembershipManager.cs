using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Auth
{
    /// <summary>
    /// Checks a user's credentials against the two data layers passed in. Returns null when
    /// authentication fails, so callers must test for null.
    /// </summary>
    public interface IMembershipManager
    {
        /// <summary>
        /// Valide les informations utilisateurs.
        /// </summary>
        /// <param name="user">Utilisateur.</param>
        /// <param name="pass">Mot de passe.</param>
        /// <returns>Utilisateur si authentifié, sinon null.</returns>
        Task<UserDescription> ValidateUser(IDalBase dalBase, IDalApports dalApports, string user, string pass);
    }
}
