using CalreRex.Info.Model.Parameters;
using Id.Service.Base;

namespace CalreRex.Info.Service.Parameters
{
    /// <summary>
    /// Service de gestion des paramètres business logique
    /// </summary>
    public interface IParameterServices : IService
    {
        /// <summary>
        /// Récupération des paramètres applicatifs.
        /// </summary>
        /// <returns>Les paramètres applicatifs.</returns>
        Task<CalreRex.Info.Model.Base.ParameterInfo> GetSettings();

        /// <summary>
        /// Récupération des modules présents en paramétrage.
        /// </summary>
        /// <returns>Les modules présents en base.</returns>
        Task<IList<string>> GetModules();

        /// <summary>
        /// Récupération de la valeur d'un paramètre.
        /// </summary>
        /// <param name="param">Paramètre visé.</param>
        /// <param name="annee">Année de la cliente.</param>
        /// <returns>La valeur du paramètre</returns>
        Task<ParameterInfo?> Get(string param, string? annee = null);

        /// <summary>
        /// Récupération d'un paramètre utilisateur
        /// </summary>
        /// <param name="param">Paramètre visé.</param>
        /// <param name="annee">Année de la cliente.</param>
        /// <returns>La valeur du paramètre</returns>
        Task<ParameterInfo?> GetUserParameter(string param, string? annee = null);

        /// <summary>
        /// Récupération des paramètres utilisateur.
        /// </summary>
        /// <returns>Les paramètres utilisateur.</returns>
        Task<PickingParameterInfo?> GetPickingUserParameter();

        /// <summary>
        /// Met à jour le profil du picking utilisateur.
        /// </summary>
        /// <param name="profil">Profil visé.</param>
        Task SetPickingUserProfile(string profil);
    }
}
