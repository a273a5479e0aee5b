using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Oenology.Stock
{
    /// <summary>
    /// Utility to retrieve informations about oenological products.
    /// </summary>
    public class OenologicalProductHelper
    {
        //
        // attributes
        //
        private IDalCuverie dal;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dal">The database.</param>
        public OenologicalProductHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Gets a list of all products with their stock quantities.
        /// </summary>
        /// <param name="products">An aleayd retrieved list of products informations. If null, retrieves it first.</param>
        /// <returns>The list of products with quantities.</returns>
        public async Task<IList<OenologicalProductInfo>> GetAllProductsWithQuantity(IList<OenologicalProductInfo>? products)
        {
            // First, retrieve the product list if it was not provided.
            var opMgr = ManagerFactory.GetManager<IOenologicalProductManager>();
            if (products == null)
            {
                // This call is synchronous, so it blocks the thread while the product list is
                // read.
                products = opMgr.GetAll(dal.Dal).MapList<prolot, OenologicalProductInfo>();
            }

            // Next, get all products with quantities
            var quanList = await opMgr.GetProductsWithQuantities(dal.Dal);
            var list = quanList.MapList<OenologicalProductQuantity, OenologicalProductQuantityInfo>();
            // When there are no quantities, QuantityData is left unchanged and can stay null for
            // every product.
            if (list.Count > 0)
            {
                // Finally, associate each product with its quantities
                foreach (var prod in products)
                {
                    // Quantities are appended, so passing the same list twice adds the same
                    // quantities again.
                    if (prod.QuantityData == null) prod.QuantityData = new List<OenologicalProductQuantityInfo>();
                    // Matching uses the batch number with Equals, and every product scans the
                    // whole quantity list (products times quantities).
                    prod.QuantityData.AddRange(list.Where(x => x.BatchNumber.Equals(prod.BatchNumber)));
                }
            }
            // A list that was passed in is changed in place and returned, not copied.
            return products;
        }
    }
}
