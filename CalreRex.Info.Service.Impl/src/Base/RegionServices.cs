/*
 * Gives read-only access to regions under the RegionServices route, as a full list or a single
 * entry by code. Both actions go through one ReadingServiceHelper typed over RegionInfo, pregion
 * and uint, which the constructor creates once and which each action reuses, reading through
 * dal.Dal. No transaction is opened, since nothing here writes.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Service.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Service.Base;
using Id.Service.Signalr;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Base
{
    [ApiController]
    [Route("RegionServices")]
    [ApiExplorerSettings(GroupName = "Base")]
    public class RegionServices : ControllerBase, IRegionServices
    {
        private IDalApports dal;
        /// <summary>
        /// Created once per controller instance and shared by both actions.
        /// </summary>
        private ReadingServiceHelper<RegionInfo, pregion, uint> serviceHelper;

        public RegionServices(IDalApports dal)
        {
            this.dal = dal;
            serviceHelper = new ReadingServiceHelper<RegionInfo, pregion, uint>();
        }

        [HttpGet]
        [Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<IList<RegionInfo>> GetAll()
        {

            return await serviceHelper.GetAll(this.dal.Dal);
        }

        [HttpGet]
        [Route("{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", Type = typeof(BusinessError))]
        public async Task<RegionInfo> Get(string id)
        {
            // The route segment becomes the Code of a RegionKey, so GET RegionServices/R1 looks up
            // Code "R1".
            var result = await serviceHelper.GetByCode(this.dal.Dal, new RegionKey { Code = id });
            // A missing region is reported by throwing DataNotFoundException instead of returning
            // null to the caller.
            if (result == null)
            {
                throw new Id.Common.Exceptions.Data.DataNotFoundException();
            }
            return result;
        }
    }
}
