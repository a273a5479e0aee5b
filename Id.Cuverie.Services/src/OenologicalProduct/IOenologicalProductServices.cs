/*
 * Declares lookups of oenological products: all, filtered, or by produit and numeroLot.
 */
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Service.Base;

namespace Id.Cuverie.Services.OenologicalProduct
{
    public interface IOenologicalProductServices : IService
    {
        /// <summary>
        /// quantities is read from the query string and defaults to false.
        /// </summary>
        Task<IList<OenologicalProductInfo>> GetAll([FromQuery] bool quantities = false);
        Task<IList<OenologicalProductInfo>> GetAllWithFilter(OenologicalProductFilterModel oenologicalFilterModel);
        /// <summary>
        /// With produit and numeroLot alone Get returns a list; adding tiers returns a single
        /// product.
        /// </summary>
        Task<IList<OenologicalProductInfo>> Get(string produit, string numeroLot);
        Task<OenologicalProductInfo> Get(string produit, string numeroLot, string tiers);
    }
}
