/*
 * Converts a product volume into kilos using the yield ratio from the product's definition for a
 * given year. Definitions are cached per product and year pair and loaded through the product
 * manager on a miss.
 */
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using Id.Common.Tools;
using BriroDor.Base;

namespace CalreRex.Info.Business.Products
{
    public class ProductivityHandler
    {
        Cache<Tuple<string, string>, ProductDefinition> produits;
        public ProductivityHandler(ILanteNiaDal dal)
        {
            produits = new Cache<Tuple<string, string>, ProductDefinition>();
            produits.OnMiss = async (x) =>
            {
                return await ManagerFactory.GetManager<IProductManager>().GetDefinition(dal, x.Item1, x.Item2, null);
            };
        }

        /// <summary>
        /// Throws ArgumentException when no definition exists or it has no Rendement, so callers
        /// can use Rendement without null checks.
        /// </summary>
        private async Task<ProductDefinition> GetDefinition(string produit, string annee)
        {
            var pd = await produits.Get(new Tuple<string, string>(produit, annee));
            if (pd == null)
            {
                throw new ArgumentException("Unknown product '" + produit + "'");
            }
            if (pd.Rendement == null)
            {
                throw new ArgumentException("No product definition for product '" + produit + "' year '" + annee + "'");
            }
            return pd;
        }

        public async Task<int> ConvertVolumeToKilos( string produit, string annee, double volume)
        {
            var pd = await GetDefinition(produit, annee);
            // A zero RDTJLT_XX returns 0 instead of dividing by zero.
            if (pd.Rendement.RDTJLT_XX == 0)
            {
                return 0;
            }
            // Example: volume 10, RDTJKG_XX 80 and RDTJLT_XX 100 give 10 × 80 × 100 / 100 = 800.
            // Math.Round rounds halves to even, so 2.5 becomes 2.
            return (int)(Math.Round(volume * pd.Rendement.RDTJKG_XX * 100d / pd.Rendement.RDTJLT_XX, 0));
        }
    }
}
