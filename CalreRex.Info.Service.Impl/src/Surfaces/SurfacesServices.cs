/*
 * Exposes surface records over HTTP as an ASP.NET Core API controller. Every action creates a new
 * SurfaceWorker from the two injected data-access objects and passes its work to it. The reads
 * (GetAll and Get) run without a transaction. Create, Update and Delete open a transaction on
 * dal.Dal first and commit it only after the worker call has completed without throwing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Business.Surfaces;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Info.Service.Surfaces;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Surfaces
{
    [ApiController]
    [ApiExplorerSettings(GroupName = "Surfaces")]
    [Route("SurfacesServices")]
    public class SurfacesServices : ControllerBase, ISurfacesServices, IService
    {
        /// <summary>
        /// Besides being handed to each worker, this object's Dal member is what the write actions
        /// use to open and commit their transactions.
        /// </summary>
        private Data.Entities.IDalApports dal;
        private Data.Base.IDalBase dalBase;

        /// <summary>
        /// ASP.NET Core's dependency injection supplies both arguments when it creates the
        /// controller for a request.
        /// </summary>
        public SurfacesServices(Data.Entities.IDalApports dal, Data.Base.IDalBase dalBase)
        {
            this.dal = dal;
            this.dalBase = dalBase;
        }

        /// <summary>
        /// The company and harvester segments are optional. A request that supplies only the year
        /// segment reaches GetAll with null for both, and the worker receives those nulls as they
        /// are.
        /// </summary>
        [HttpGet, Route("{annee}/{societe?}/{livreur?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to the data of the specified company")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<SurfaceInfo>> GetAll(string annee, string societe = null, string livreur = null)
        {
            return await new SurfaceWorker(this.dal, this.dalBase).GetAll(annee, societe, livreur);
        }

        [HttpGet, Route("{annee}/{societe}/{livreur}/{identifiant}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If user cannot access to the data of the specified company")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<SurfaceInfo> Get(string annee, string societe, string livreur, string identifiant)
        {
            // The four route segments become one composite SurfaceKey, in the same field order
            // that Update and Delete use.
            return await new SurfaceWorker(this.dal, this.dalBase).GetByCode(
                new SurfaceKey {  Year = annee, Company = societe, Harvester = livreur, Identifier = identifiant }
            );
        }

        [HttpPost, Route("")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<SurfaceInfo> Create(SurfaceInfo surface)
        {
            // The transaction is opened before the worker is created, so that the worker's writes
            // run inside it. If Create throws, the commit line is never reached.
            await this.dal.Dal.OpenTransactionAsync();
            var result = await new SurfaceWorker(this.dal, this.dalBase).Create(surface);
            await this.dal.Dal.CommitTransactionAsync();
            return result;
        }

        [HttpPut, Route("{annee}/{societe}/{livreur}/{identifiant}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
        [SwaggerResponse(403, "If user cannot access to this option")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Update(string annee, string societe, string livreur, string identifiant, SurfaceInfo surface)
        {
            await this.dal.Dal.OpenTransactionAsync();
            // The key comes from the URL and the new data comes from the request body. Both are
            // handed to the worker separately, so nothing here checks that they match.
            await new SurfaceWorker(this.dal, this.dalBase).Update(new SurfaceKey { Year = annee, Company = societe, Harvester = livreur, Identifier = identifiant }, surface);
            await this.dal.Dal.CommitTransactionAsync();
        }

        [HttpDelete, Route("{annee}/{societe}/{livreur}/{identifiant}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(400, "Data cannot be deleted", typeof(BusinessError))]
        [SwaggerResponse(403, "Access to this option is not authorized")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task Delete(string annee, string societe, string livreur, string identifiant)
        {
            await this.dal.Dal.OpenTransactionAsync();
            // Delete follows the same open, work, commit order as Create and Update. The commit is
            // skipped whenever the worker throws.
            await new SurfaceWorker(this.dal, this.dalBase).Delete(new SurfaceKey { Year = annee, Company = societe, Harvester = livreur, Identifier = identifiant });
            await this.dal.Dal.CommitTransactionAsync();
        }
    }
}
