using CalreRex.Info.Model.Products;
using Id.Service.Base;

namespace CalreRex.Info.Service.Products
{
    /// <summary>
    /// Service de gestion des fractions
    /// </summary>
    public interface IFractionServices : IService
    {
        /// <summary>
        /// Interroge les fractions.
        /// </summary>
        /// <returns>Les fractions.</returns>
        Task<IList<FractionInfo>> GetAll(bool details);

        /// <summary>
        /// Interroge une fraction.  
        /// </summary>
        /// <param name="id">L'identifiant du fraction.</param>
        /// <returns>Le fraction.</returns>
        Task<FractionInfo?> Get(string id, bool details);

        /// <summary>
        /// Créé une fraction.  
        /// </summary>
        /// <param name="fraction">Les informations du fraction.</param>
        /// <returns>La fraction créée.</returns>
        Task<FractionInfo> Create(FractionInfo fraction);

        /// <summary>
        /// Met à jour une fraction.
        /// </summary>
        /// <param name="code">L'indentifiant de la fraction à modifier.</param>
        /// <param name="fraction">Les informations à mettre à jour.</param>
        Task Update(string code, FractionInfo fraction);

        /// <summary>
        /// Supprime une fraction.
        /// </summary>
        /// <param name="code">L'identifiant de la fraction à supprimer.</param>
        Task Delete(string code);
    }
}
