/*
 * Answers claim questions for products and sites by combining a tenant-wide parameter, a per-site
 * flag, and product and claim records. The constructor builds a product cache and a claim cache on
 * the same data access, so every lookup made through one helper instance goes through those two
 * caches. Claim handling counts as active for a site only when both the tenant parameter and the
 * site's GESREV_SE flag are true.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Tools;
using Id.Cuverie.Info.Business.Parameters;
using BriroDor.Base;
using System;

namespace Id.Cuverie.Info.Business.Product
{
    public class ClaimHelper
    {
        #region Champs
        private IDalCuverie dal;
        ICache<IPrimaryKey<produit>, produit> productCache;
        ICache<IPrimaryKey<revend>, revend> claimCache;
        #endregion

        #region Constructeur
        public ClaimHelper(IDalCuverie dal)
        {
            this.dal = dal;
            productCache = ManagerFactory.CreateDataCache<produit, IProductManager>(dal.Dal);
            claimCache = ManagerFactory.CreateDataCache<revend, IProductClaimManager>(dal.Dal);
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Détermine si la revendication est gérée pour un site donné
        /// </summary>
        /// <param name="siteCode">Le code du site</param>
        /// <returns>true si les produits de ce site sont concernés par les revendications</returns>
        public async Task<bool> ClaimHandled(string siteCode)
        {
            // The tenant parameter is checked first, so the site is never read from the database
            // when claims are off for the whole tenant.
            var handler = ParametersHandler.GetInstance(dal.Tenant);
            if (!await handler.IsClaimHandled())
                return false;

            var site = await ManagerFactory.GetManager<ISiteManager>().GetByCode(dal.Dal, new SitePk { Code = siteCode }).GetObjectAsync();
            // A code that matches no site gives false, as does a flag that StringToBool does not
            // read as true.
            if (site == null || !Id.Common.Mapping.MappingTools.StringToBool(site.GESREV_SE))
                return false;
            return true;
        }


        /// <summary>
        /// Applies the same rule as the code-based overload, for a caller that already holds the
        /// site record; a null site gives false.
        /// </summary>
        public async Task<bool> ClaimHandled(site? site)
        {
            var handler = ParametersHandler.GetInstance(dal.Tenant);
            if (!await handler.IsClaimHandled())
                return false;
            if (site == null || !Id.Common.Mapping.MappingTools.StringToBool(site.GESREV_SE))
                return false;
            return true;
        }

        /// <summary>
        /// Retourne la revendication associée à un produit
        /// </summary>
        /// <param name="productCode">Le code du produit</param>
        /// <returns>le code de la revendication</returns>
        public async Task<string?> GetProductClaim(string productCode)
        {
            // Goes through the product cache; an unknown product code gives null rather than an
            // exception.
            var product = await productCache.Get(new ProductPk { Code = productCode });
            if (product == null)
                return null;
            return product.CODREV_RV;
        }


        public async Task<revend?> GetClaim(string claim)
        {
            return await claimCache.Get(new ProductClaimPk { Code = claim });
        }

        #endregion
    }
}
