/*
 * Serves prospect records read through the Solrinex data layer, not IDalApports. Each endpoint
 * gets the third manager from ManagerFactory, fetches gtiersp rows and maps them one by one to
 * ProspectInfo, using a mapper built once per controller instance. The single-item endpoint reuses
 * the by-codes endpoint.
 */
using CalreRex.Data.Solrinex;
using CalreRex.Data.Solrinex.Manager;
using CalreRex.Data.Solrinex.Model;
using CalreRex.Info.Service.Entities;
using CalreRex.Info.Service.Entities.Swagger;
using Id.Common.Mapping;
using BriroDor.Base;
using Id.Solrinex.Info.Mapping.Entities;
using Id.Solrinex.Info.Model.Entities;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Entities
{
    [ApiController]
    [Route("ProspectServices")]
    [ApiExplorerSettings(GroupName = ServicesSwagger.EntitiesGroup)]
    public class ProspectServices : ControllerBase, IProspectServices
    {
        private IDalSolrinex dal;
        /// <summary>
        /// Created in the constructor, not injected, and shared by all three endpoints.
        /// </summary>
        private IGenericMapper<gtiersp, ProspectInfo> mapper;

        public ProspectServices(IDalSolrinex dal)
        {
            this.dal = dal;
            mapper = new ProspectDataToInfo();
        }

        [HttpGet]
        [Route("prospects/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ProspectInfo>> GetAll()
        {
            // No filter or user context is passed, so the result is whatever GetProspects returns
            // for the connection. Output order follows the fetched rows.
            IThirdManager mgr = ManagerFactory.GetManager<IThirdManager>();
            IList<gtiersp> tiers = await mgr.GetProspects(dal.Dal);
            IList<ProspectInfo> listTiers = new List<ProspectInfo>();
            foreach (gtiersp tier in tiers)
            {
                listTiers.Add(mapper.Transform(tier));
            }
            return listTiers;
        }

        /// <summary>
        /// Codes come from the body as a JSON array. Rows are mapped in the order the manager
        /// returns them, with no check that every code was found.
        /// </summary>
        [HttpPost]
        [Route("prospects/get_details/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<ProspectInfo>> Get([FromBody] IList<string> id)
        {
            IThirdManager mgr = ManagerFactory.GetManager<IThirdManager>();
            IList<gtiersp> tiers = await mgr.GetThirdsByCodes(dal.Dal, id);
            IList<ProspectInfo> listTiers = new List<ProspectInfo>();
            foreach (gtiersp tier in tiers)
            {
                listTiers.Add(mapper.Transform(tier));
            }

            return listTiers;
        }

        [HttpGet]
        [Route("prospect/{id}/")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<ProspectInfo> GetSingle(string id)
        {
            // Returns a prospect only when exactly one row matches. Zero rows, or say two rows for
            // the same code, both yield null.
            IList<string> lstCodes = new List<string>
            {
                id
            };
            IList<ProspectInfo> lstProspectInfo = await Get(lstCodes);
            if (lstProspectInfo.Count == 1)
            {
                return lstProspectInfo[0];
            }
            return null;
        }
    }
}
