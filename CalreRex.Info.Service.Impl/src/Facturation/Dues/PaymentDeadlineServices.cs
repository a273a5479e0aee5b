using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Id.Service.Base;
using CalreRex.Info.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Business;
using CalreRex.Data.Entities.Model;

using CalreRex.Info.Model.Facturation.Dues;
using CalreRex.Info.Business.Facturation.Dues;
using CalreRex.Info.Service.Facturation.Dues;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Facturation.Dues
{
    /// <summary>Payment deadline services</summary>
    [ApiController]
    [Route("EcheancesServices")]
    [ApiExplorerSettings(GroupName = "Facturation")]
    public class PaymentDeadlineServices : ControllerBase, IPaymentDeadlineServices
    {
        /// <summary>dal</summary>
        private readonly IDalApports dal;
        /// <summary>Payment deadline services</summary>
        /// <param name="dal"></param>
        public PaymentDeadlineServices(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>Gets all payment deadlines</summary>
        /// <param name="options"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/echeances")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaymentDeadlineInfo>> GetAll([FromRoute(Name = "societe")] string company, [FromQuery] SimplePaymentDeadlineFindModel options)
        {
            // The reader is bound to the route company, in addition to the company set on the find
            // model below.
            var reader = new PaymentDeadlineReader(dal, company);

            // On passe par le modèle métier et non par la méthode find pour des soucis de gestion des critères car on voudrait filtrer par société sur les échéances, mais pas sur les cotisants de chaque échéance. 
            var findOptions = new PaymentDeadlineFindModel() { Company = company, FromDate = options.FromDate, ToDate = options.ToDate };

            // Only the dates are copied from the query; any other field of the simple model is
            // ignored here.
            return await reader.GetAll(findOptions);
        }

        /// <summary>Gets a specific payment deadline</summary>
        /// <param name="company"></param>
        /// <param name="id">Identifier of desired payment deadline</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/echeances/{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaymentDeadlineInfo> Get([FromRoute(Name = "societe")] string company, string id)
        {
            var reader = new PaymentDeadlineReader(dal, company);

            return await reader.Get(new PaymentDeadlineKey() { Identifier = id });
        }


        
        /// <summary>Finds payment deadlines</summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("echeances")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaymentDeadlineInfo>> Find(PaymentDeadlineFindModel model)
        {
            // Company comes from the posted body, not the route, so a body without a company gives
            // the reader whatever null or empty value it carries.
            var reader = new PaymentDeadlineReader(dal, model.Company);
            // The full model is passed through unchanged, so any criteria it supports apply as
            // sent.
            return await reader.GetAll(model);
        }
        
        
        /// <summary>Gets all payment deadline snapshots</summary>
        /// <param name="options"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/reports")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaymentDeadlineSnapshotInfo>> GetAllSnapshots([FromRoute(Name = "societe")] string company, [FromQuery] SimplePaymentDeadlineFindModel options)
        {
            // Same company binding as the deadline list; snapshots are read through their own
            // reader type.
            var reader = new PaymentDeadlineSnapshotReader(dal, company);

            // On passe par le modèle métier et non par la méthode find pour des soucis de gestion des critères car on voudrait filtrer par société sur les échéances, mais pas sur les cotisants de chaque échéance. 
            var findOptions = new PaymentDeadlineFindModel() { Company = company, FromDate = options.FromDate, ToDate = options.ToDate };

            return await reader.GetAll(findOptions);
        }
        

        /// <summary>Gets a specific payment deadline snapshot</summary>
        /// <param name="company"></param>
        /// <param name="id">Identifier of desired payment deadline snapshot</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/reports/{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<PaymentDeadlineSnapshotInfo> GetSnapshot([FromRoute(Name = "societe")] string company, string id)
        {
            var reader = new PaymentDeadlineSnapshotReader(dal, company);

            // Snapshots share the deadline key type, so a deadline identifier addresses its
            // snapshot.
            return await reader.Get(new PaymentDeadlineKey() { Identifier = id });
        }

        /// <summary>Finds payment deadline snapshots</summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("reports")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<PaymentDeadlineSnapshotInfo>> FindSnapshots(PaymentDeadlineFindModel model)
        {
            // Company comes from the posted body, as in Find, since this route has no company
            // segment.
            var reader = new PaymentDeadlineSnapshotReader(dal, model.Company);
            return await reader.GetAll(model);
        }
    }
}
