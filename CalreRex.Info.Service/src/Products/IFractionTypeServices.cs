using CalreRex.Info.Model.Products;
using Id.Service.Base;

namespace CalreRex.Info.Service.Products
{
    /// <summary>
    /// Service de gestion des types des fractions
    /// </summary>
    public interface IFractionTypeServices : IService
    {
        /// <summary>
        /// Interroge les types de fractions.
        /// </summary>
        /// <returns>Les types de fractions.</returns>
        Task<IList<FractionTypeInfo>> GetAll();

        /// <summary>
        /// Interroge un type de fraction.  
        /// </summary>
        /// <param name="id">L'identifiant du type de fraction.</param>
        /// <returns>Le type de fraction.</returns>
        Task<FractionTypeInfo?> Get(string id);

        /// <summary>
        /// Créé un type de fraction.  
        /// </summary>
        /// <param name="fractionType">Les informations du type de fraction.</param>
        /// <returns>Le type de fraction créé.</returns>
        Task<FractionTypeInfo> Create(FractionTypeInfo fractionType);

        /// <summary>
        /// Met à jour un type de fraction.
        /// </summary>
        /// <param name="code">L'indentifiant du type de fraction à modifier.</param>
        /// <param name="fractionType">Les informations à mettre à jour.</param>
        Task Update(string code, FractionTypeInfo fractionType);

        /// <summary>
        /// Supprime un type de fraction.
        /// </summary>
        /// <param name="code">L'identifiant du type de fraction à supprimer.</param>
        Task Delete(string code);
    }
}
