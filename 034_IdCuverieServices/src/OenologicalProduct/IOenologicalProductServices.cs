using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Service.Base;
using Id.Cuverie.Info.Business.Product;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Mapping;
using Id.Cuverie.Info.Business.Oenology.Stock;

namespace Id.Cuverie.Services.OenologicalProduct
{
    public interface IOenologicalProductServices : IService
    {
        Task<IList<OenologicalProductInfo>> GetAll([FromQuery] bool quantities = false);
        Task<IList<OenologicalProductInfo>> GetAllWithFilter(OenologicalProductFilterModel oenologicalFilterModel);
        Task<IList<OenologicalProductInfo>> Get(string produit, string numeroLot);
        Task<OenologicalProductInfo> Get(string produit, string numeroLot, string tiers);
    }
}
