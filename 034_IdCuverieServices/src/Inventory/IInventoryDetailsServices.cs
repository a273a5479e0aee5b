using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Model.Inventory;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Mapping;
using Id.Service.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Inventory;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Services.Inventory
{
    public interface IInventoryDetailsServices : IService
    {
        Task<IList<InventoryDetailInfo>> FindDetail(InventoryDetailFilterModel filter);
        Task<InventoryDetailInfo> Create(InventoryDetailInfo inventoryDetail);
        Task<InventoryDetailInfo> Update(string numero, string numeroLigne, InventoryDetailInfo inventoryDetail);
        Task Delete(string numero, string numeroLigne);
    }
}
