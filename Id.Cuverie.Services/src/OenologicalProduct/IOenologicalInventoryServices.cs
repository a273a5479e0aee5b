/*
 * Declares the inventory headers of oenological products, each keyed by a string id: get or list
 * with optional details, find by filter, create, update, delete and patch.
 */
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Model.OenologicalProduct;
using JsonPatch = SystemTextJsonPatch;
using Id.Service.Base;

namespace Id.Cuverie.Services.OenologicalProduct
{
    public interface IOenologicalInventoryServices : IService
    {
        /// <summary>
        /// withDetails comes from the query string and is false when absent, both here and on
        /// GetAll.
        /// </summary>
        Task<OenologicalProductInventoryHeaderInfo> Get(string id, [FromQuery] bool withDetails = false);
        Task<IList<OenologicalProductInventoryHeaderInfo>> GetAll([FromQuery] bool withDetails = false);
        Task<IList<OenologicalProductInventoryHeaderInfo>> Find(OenologicalProductInventoryHeaderFilterModel filter);
        Task<OenologicalProductInventoryHeaderInfo> Create(OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeader);
        Task<OenologicalProductInventoryHeaderInfo> Update(string id, OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeader);
        Task Delete(string id);
        /// <summary>
        /// Patch takes a JSON Patch document typed on the header info and returns the header info.
        /// </summary>
        Task<OenologicalProductInventoryHeaderInfo> Patch(string id, JsonPatch.JsonPatchDocument<OenologicalProductInventoryHeaderInfo> oenologicalProductInventoryHeader);
    }
}
