/*
 * Checks whether a grape variety may be claimed for a product in a given town. The product, town
 * and grape variety are loaded by code through their managers on the wrapped dal, and each missing
 * one adds its own failure. If any is missing, the result is returned without further checks.
 * Otherwise the grape's color code selects one of the town's two cru values, which is compared
 * with the product's claimable range. StrictMode decides whether only the minimum or both bounds
 * apply.
 */
namespace CalreRex.Info.Business.Products
{
    using CalreRex.Data.Base.Model;
    using CalreRex.Data.Entities;
    using CalreRex.Data.Entities.Manager;
    using CalreRex.Data.Entities.Manager.Base;
    using CalreRex.Data.Entities.Manager.Products;
    using CalreRex.Data.Entities.Model;
    using Id.Common.IoC;
    using Id.Common.Query;
    using Id.Common.Query.Criteria;
    using Id.Common.Validation;
    using BriroDor.Base;
    using System.Threading.Tasks;

    /// <summary>
    /// Cette classe aide à contrôler les revendications
    /// </summary>
    public class ClaimHelper
    {
        /// <summary>
        /// Notre Dal
        /// </summary>
        private IDalApports dal;

        /// <summary>
        /// Obtient ou définit le mode strict
        /// </summary>
        public bool StrictMode
        {
            get;
            set;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ClaimHelper(IDalApports dal)
        {
            // Each lookup below runs its query against this object's Dal property.
            this.dal = dal;
        }

        /// <summary>
        /// Vérifie la revendication d'un cépage sur un produit
        /// </summary>
        /// <param name="product">Code du produit</param>
        /// <param name="town">Code de la commune</param>
        /// <param name="grapeVariety">Code du cépage</param>
        /// <returns></returns>
        public async Task<ValidationResult> CheckProductClaim(string product, string town, string grapeVariety)
        {
            ValidationResult result = new ValidationResult();

            // Récupère le produit
            var productObj = await ManagerFactory.GetManager<IProductManager>().GetByCode(dal.Dal, new ProductPk() { Code = product }).GetObjectAsync();
            if (productObj == null)
            {
                result.AddFailure(new ValidationFailure("product", product, "Le produit " + product + " n'existe pas"));
            }

            // Récupère la commune
            var townObj = await ManagerFactory.GetManager<ITownManager>().GetByCode(dal.Dal, new TownPk() { Code = town }).GetObjectAsync();
            if (townObj == null)
            {
                result.AddFailure(new ValidationFailure("town", town, "La commune " + town + " n'existe pas"));
            }

            // Récupère le cépage
            var grapeObj = await ManagerFactory.GetManager<IGrapeVarietyManager>().GetByCode(dal.Dal, new GrapeVarietyPk() { Code = grapeVariety }).GetObjectAsync();
            if (grapeObj == null)
            {
                result.AddFailure(new ValidationFailure("grapeVariety", grapeVariety, "Le cépage " + grapeVariety + " n'existe pas"));
            }

            // All three lookups run before this return, so the caller sees every unknown code at
            // once. Past this point productObj, townObj and grapeObj are all non-null.
            if (!result.IsValid)
                return result;

            // Calcul le cru simplifié en fonction du cépage
            int cru;
            // The color code picks the town column to use. Any code other than the two handled
            // throws InvalidOperationException instead of adding a validation failure.
            switch (grapeObj.COURAI_CE)
            {
                case "BLC":
                    cru = townObj.ECHBLC_CE;
                    break;
                case "NOI":
                    cru = townObj.ECHNOI_CE;
                    break;
                default:
                    throw new System.InvalidOperationException("invalid grape variety color " + grapeObj.COURAI_CE);
            }

            // Vérifie la plage revendicable
            if (StrictMode
                && (cru < productObj.REVMIN_DM || cru > productObj.REVMAX_DM)
                || !StrictMode
                && cru < productObj.REVMIN_DM)
            {
                // Since && binds tighter than ||, the test reads (strict and outside [REVMIN,
                // REVMAX]) or (not strict and below REVMIN). For example, with a range of 50 to
                // 80: cru 90 fails only in strict mode, while cru 40 fails in both modes. The
                // message reports the town label, its cru and both bounds.
                result.AddFailure(
                    new ValidationFailure(
                        "Product",
                        product,
                        $"La commune {townObj.LIBCOM_CO} est classée à {cru}% sur l'échelle de crus. Le produit {productObj.CODDEN_DM} peut uniquement être revendiqué sur des communes entre {productObj.REVMIN_DM}% et {productObj.REVMAX_DM}%")
                );
            }

            // When no failure was added, the returned result is valid. The claim then passes for
            // this town.
            return result;

        }
    }
}
