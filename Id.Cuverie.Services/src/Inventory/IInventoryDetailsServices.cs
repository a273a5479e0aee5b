using System.Threading.Tasks;
using Id.Cuverie.Model.Inventory;
using Id.Service.Base;

namespace Id.Cuverie.Services.Inventory
{
    /// <summary>
    /// Detail lines are addressed by the inventory number plus a line number, both passed as
    /// strings.
    /// </summary>
    public interface IInventoryDetailsServices : IService
    {
        Task<IList<InventoryDetailInfo>> FindDetail(InventoryDetailFilterModel filter);
        Task<InventoryDetailInfo> Create(InventoryDetailInfo inventoryDetail);
        Task<InventoryDetailInfo> Update(string numero, string numeroLigne, InventoryDetailInfo inventoryDetail);
        Task Delete(string numero, string numeroLigne);
    }
}
