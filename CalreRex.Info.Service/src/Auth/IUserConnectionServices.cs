using CalreRex.Info.Model.Connection;
using Id.Security.Base;
using Id.Service.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Auth
{
    /// <summary>
    /// Gestion de la connexion (authentification) de l'utilisateur Web. 
    /// </summary>
    public interface IUserConnectionServices : IService
    {
        /// <summary>
        /// Connexion d'un utilisateur non connecté grâce à ses identifiants de connexion.
        /// Crée l'utilisateur s'il s'agit d'une première connexion depuis l'acces externe.
        /// </summary>
        /// <param name="model">Information de connexion.</param>
        /// <returns>Informations du user connecté et tenant sélectionné.</returns>
        [AllowAnonymous]
        Task<UserLogin> SignIn(SigninModel model);

        /// <summary>
        /// Connexion d'un utilisateur interne à partir de son nom d'utilisateur et tenant sélectionné.
        /// </summary>
        /// <param name="model">Information de connexion complémentaire.</param>
        /// <returns>Informations du user connecté et tenant sélectionné.</returns>
        [AllowAnonymous]
        Task<UserLogin> InternalSignIn(InternalSigninModel model);

        /// <summary>
        /// Déconnexion de l'utilisateur actuellement connecté.
        /// </summary>
        /// <returns>True si la déconnexion s'est bien passée.</returns>
        Task<bool> DoSignOut();

        /// <summary>
        /// Indique si l'utilisateur est connecté.
        /// </summary>
        /// <returns></returns>
        [AllowAnonymous]
        Task<bool> IsUserConnected();
    }
}
