/*
 * Declares the detail lines of an oenological product inventory, each addressed under its header
 * by headerId: get, list, filtered find, create, update, delete and JSON Patch.
 */
using Id.Cuverie.Model.OenologicalProduct;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.OenologicalProduct
{
    public interface IOenologicalInventoryDetailsServices : IService
    {
        /// <summary>
        /// Get takes the detail id as a string, while Update, Delete and Patch take it as an int,
        /// and Get's result is nullable.
        /// </summary>
        Task<OenologicalProductInventoryDetailInfo?> Get(string headerId, string id);
        Task<IList<OenologicalProductInventoryDetailInfo>> GetAll(string headerId);
        /// <summary>
        /// Find takes no headerId, so its parameters alone do not restrict it to one header; its
        /// filter comes from the request body.
        /// </summary>
        Task<IList<OenologicalProductInventoryDetailInfo>> Find([FromBody] OenologicalProductInventoryDetailFilterModel filter);
        Task<OenologicalProductInventoryDetailInfo> Create(string headerId, [FromBody] OenologicalProductInventoryDetailInfo oenologicalProductInventoryDetail);
        Task<OenologicalProductInventoryDetailInfo> Update(string headerId, int id, [FromBody] OenologicalProductInventoryDetailInfo oenologicalProductInventoryDetail);
        Task Delete(string headerId, int id);
        /// <summary>
        /// The patch is a SystemTextJsonPatch document typed on
        /// OenologicalProductInventoryDetailInfo, read from the body; the patched detail is
        /// returned.
        /// </summary>
        Task<OenologicalProductInventoryDetailInfo> Patch(string headerId, int id, [FromBody] SystemTextJsonPatch.JsonPatchDocument<OenologicalProductInventoryDetailInfo> oenologicalProductInventoryDetail);
    }
}
