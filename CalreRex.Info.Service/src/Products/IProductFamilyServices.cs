using CalreRex.Info.Model.Products;
using Id.Service.Base;

namespace CalreRex.Info.Service.Products
{
    /// <summary>
    /// Service de gestion des familles de produit
    /// </summary>
    public interface IProductFamilyServices : IService
    {
        /// <summary>
        /// Interroge les familles de produit.
        /// </summary>
        /// <returns>Les familles de produit.</returns>
        Task<IList<ProductFamilyInfo>> GetAll();

        /// <summary>
        /// Interroge une famille de produit.  
        /// </summary>
        /// <param name="id">L'identifiant de la famille de produit.</param>
        /// <returns>La famille de produit.</returns>
        Task<ProductFamilyInfo?> Get(string id);

        /// <summary>
        /// Créé une famille de produit.  
        /// </summary>
        /// <param name="famille">Les informations de la famille de produit.</param>
        /// <returns>La famille de produit créée.</returns>
        Task<ProductFamilyInfo> Create(ProductFamilyInfo famille);

        /// <summary>
        /// Met à jour une famille de produit.
        /// </summary>
        /// <param name="code">L'indentifiant de la famille de produit à modifier.</param>
        /// <param name="famille">Les informations à mettre à jour.</param>
        Task Update(string code, ProductFamilyInfo famille);

        /// <summary>
        /// Supprime une famille de produit.
        /// </summary>
        /// <param name="code">L'identifiant de la famille de produit à supprimer.</param>
        Task Delete(string code);
    }
}
