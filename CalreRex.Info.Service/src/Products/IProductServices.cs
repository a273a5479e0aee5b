using CalreRex.Info.Model.Products;
using Id.Service.Base;

namespace CalreRex.Info.Service.Products
{
    /// <summary>
    /// Service de gestion des produits
    /// </summary>
    public interface IProductServices : IService
    {
        /// <summary>
        /// Interroge les produits.
        /// </summary>
        /// <returns>Les produits.</returns>
        Task<IList<ProductInfo>> GetAll(string? annee = null, bool donneesCentre = false);

        /// <summary>
        /// Interroge un produit.  
        /// </summary>
        /// <param name="id">L'identifiant du produit.</param>
        /// <returns>Le produit.</returns>
        Task<ProductInfo?> Get(string id, string? annee = null, bool donneesCentre = false);

        /// <summary>
        /// Créé un produit.  
        /// </summary>
        /// <param name="produit">Les informations du produit.</param>
        /// <returns>Le produit créé.</returns>
        Task<ProductInfo> Create(ProductInfo produit);

        /// <summary>
        /// Met à jour un produit.
        /// </summary>
        /// <param name="code">L'indentifiant du produit à modifier.</param>
        /// <param name="produit">Les informations à mettre à jour.</param>
        Task Update(string code, ProductInfo produit);

        /// <summary>
        /// Supprime un produit.
        /// </summary>
        /// <param name="code">L'identifiant du produit à supprimer.</param>
        Task Delete(string code);

        /// <summary>
        /// Retourne les informations d'un produit sur une cliente.
        /// </summary>
        /// <param name="id">La référence du produit.</param>
        /// <param name="annee">L'année de la cliente.</param>
        /// <returns>Les informations du produit sur la cliente.</returns>
        Task<ProductYearlyInformations?> GetSettings(string id, string annee);

        /// <summary>
        /// Retourne les informations par centre pour un produit sur une cliente
        /// </summary>
        /// <param name="id">La référence du produit.</param>
        /// <param name="annee">L'année de la cliente.</param>
        /// <returns>Les informations du produit sur la cliente.</returns>
        Task<IList<ProductYearlyCenterInformations>> GetCenterSettings(string id, string annee);

        /// <summary>
        /// Retourne les informations d'un produit sur une cliente pour un centre donné.
        /// </summary>
        /// <param name="id">La référence du produit.</param>
        /// <param name="annee">L'année de la cliente.</param>
        /// <param name="centre">L'identifiant du centre.</param>
        /// <returns>Les informations du produit sur la cliente.</returns>
        Task<ProductYearlyCenterInformations?> GetCenterSettings(string id, string annee, string centre);
    }
}
