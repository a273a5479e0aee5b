using Id.Base.Info.Model.Base;
using Id.Service.Base;

namespace CalreRex.Info.Service.Parameters
{
    /// <summary>
    /// Service des paramètres de données complémentaires
    /// </summary>
    public interface ICustomDataParametersServices : IService
    {
        /// <summary>
        /// Récupère la liste des données complémentaires présentes dans la base.
        /// </summary>
        /// <param name="details">Optionnel, détermine si on souhaite les détails complets.</param>
        /// <returns>La liste des données complémentaires.</returns>
        Task<IList<CustomDataInfo>> GetAll(bool details = false);
        /// <summary>
        /// Récupère une catégorie de données complémentaires
        /// </summary>
        /// <param name="kind">Le type des données complémentaires.</param>
        /// <returns>Les données complémentaires.</returns>
        Task<CustomDataInfo?> GetCustomData(string kind);

        /// <summary>
        /// Retourne la valeur du paramètre correspondant à la donnée complémentaire passée en paramètre.
        /// </summary>
        /// <param name="kind">Le type du paramètre.</param>
        /// <param name="index">L'index du paramètre.</param>
        /// <returns>La valeur du paramètre.</returns>
        Task<CustomDataParameter?> GetSingle(string kind, string index);
    }
}
