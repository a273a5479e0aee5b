/*
 * Exposes deposits and due date notices for a company through read-only endpoints, plus a PDF
 * download for a notice document. Each action creates a new reader over the injected IDalApports,
 * so no query state is kept between requests. Deposit actions filter on PrementFields.CODSOC_SO
 * and can ask the reader for details. Notice actions split their filters into a global FindOptions
 * built on PrementFields and a specific FindOptions built on PremdetFields, and pass them to
 * GetAll in the order specific, global.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Id.Service.Base;
using CalreRex.Info.Model;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Business;
using CalreRex.Data.Entities.Model;

using CalreRex.Info.Model.Facturation.Deposit;
using CalreRex.Info.Business.Facturation.Payment;
using CalreRex.Info.Service.Facturation.Payment;
using Id.Common.Query;
using Id.Common.Mapping;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.Facturation.Payment
{
    /// <summary>Deposit services</summary>
    [ApiController]
    [Route("RemiseServices")]
    [ApiExplorerSettings(GroupName = "Deposit")]
    public class DepositServices : ControllerBase, IDepositServices
    {
        /// <summary>dal</summary>
        private readonly IDalApports dal;
        /// <summary>Deposit services</summary>
        /// <param name="dal"></param>
        public DepositServices(IDalApports dal)
        {
            // Only dependency; it is handed to every reader created by the actions.
            this.dal = dal;
        }

        /// <summary>Gives deposits</summary>
        /// <param name="societe"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/remises")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DepositSnapshotInfo>> GetAllDeposits(string societe, [FromQuery] bool details = false)
        {
            var reader = new DepositReader(dal);
            // details comes from the query string and defaults to false, so GET {societe}/remises
            // without ?details=true leaves WithDetails off.
            reader.WithDetails = details;
            
            FindOptions options = new FindOptions();
            // The company route value is the only criterion; no date or paging filter is applied
            // to the deposit list.
            options.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(PrementFields.CODSOC_SO, societe));
            return await reader.GetAll(options);
        }

        /// <summary>Gets a specific deposit</summary>
        /// <param name="societe"></param>
        /// <param name="id">Identifier of desired deposit</param>
        /// <param name="details"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/remises/{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<DepositSnapshotInfo> GetDeposit(string societe, string id, [FromQuery]bool details = false)
        {
            // Each call gets its own reader, so the WithDetails set on the next line affects only
            // this request.
            var reader = new DepositReader(dal);
            reader.WithDetails = details;
            // The company is passed to GetByCode alongside the key rather than as a FindOptions
            // criterion; id is wrapped in a DepositKey unchanged.
            return await reader.GetByCode(societe, new DepositKey() { Identifier = id });
        }

        /// <summary>Gets all notices</summary>
        /// <param name="societe"></param>
        /// <param name="tiers"></param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/avis/{tiers?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DueDateNoticeInfo>> GetAllDueDateNotices(string societe, string tiers = null)
        {
            var reader = new DueDateNoticeReader(dal);
            
            FindOptions globalOptions = new FindOptions();
            // The company filter goes into globalOptions, keyed on a PrementFields column.
            globalOptions.Where(Id.Common.Query.Criteria.Criteria.Equals(CalreRex.Data.Entities.Model.PrementFields.CODSOC_SO, societe));

            FindOptions specificOptions = new FindOptions();
            // tiers is an optional route segment: for GET {societe}/avis it is null and
            // specificOptions stays without criteria; an empty string is treated the same way.
            if (!string.IsNullOrEmpty(tiers))
            {
                // The third-party filter uses a PremdetFields column, so it goes into
                // specificOptions, not globalOptions.
                specificOptions.Where(Id.Common.Query.Criteria.Criteria.Equals(CalreRex.Data.Entities.Model.PremdetFields.TIEECH_RD, tiers));
            }
            // Argument order matters: specific criteria first, global criteria second.
            return await reader.GetAll(specificOptions, globalOptions);
        }

        /// <summary>Gets a specific due date notice</summary>
        /// <param name="societe"></param>
        /// <param name="tiers"></param>
        /// <param name="id">Identifier of desired due date notice</param>
        /// <returns></returns>
        [HttpGet]
        [Route("{societe}/avis/{tiers}/{id}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<DueDateNoticeInfo> GetDueDateNotice(string societe, string tiers, string id)
        {
            var reader = new DueDateNoticeReader(dal);
            // Both societe and tiers are passed to GetByCode together with the key built from id.
            return await reader.GetByCode(societe, tiers, new DueDateNoticeKey() { Identifier = id });
        }

        /// <summary>Finds due date notices</summary>
        /// <param name="societe"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("{societe}/avis/find")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<DueDateNoticeInfo>> FindDueDateNotices(string societe, DueDateNoticeFindModel model)
        {
            var reader = new DueDateNoticeReader(dal);
            

            // All criteria on PrementFields for this search are collected here; each filter
            // present in the model adds one more Where call.
            FindOptions globalOptions = new FindOptions();
            // Filtrage par société obligatoire. 
            globalOptions.Where(Id.Common.Query.Criteria.Criteria.Equals(PrementFields.CODSOC_SO, societe));

            if (model.FromDate.HasValue)
            {
                // FromDate is turned into a string by MappingTools.ToDateString before the
                // comparison against DATREM_RE, so the lower bound is included; when FromDate has
                // no value, no date criterion is added.
                globalOptions.Where(Id.Common.Query.Criteria.Criteria.GreaterOrEquals(PrementFields.DATREM_RE, MappingTools.ToDateString(model.FromDate)));
            }
            // Buyer filters on TIEACH_RE only when it is neither null nor empty; for example, a
            // model with FromDate set and Buyer empty yields the company and date criteria only.
            if (!string.IsNullOrEmpty(model.Buyer))
            {
                globalOptions.Where(Id.Common.Query.Criteria.Criteria.Equals(PrementFields.TIEACH_RE, model.Buyer));
            }

            FindOptions specificOptions = new FindOptions();
            // DueDateThird is the only model value routed to specificOptions, mirroring the tiers
            // filter of GetAllDueDateNotices.
            if (!string.IsNullOrEmpty(model.DueDateThird))
            {
                specificOptions.Where(Id.Common.Query.Criteria.Criteria.Equals(PremdetFields.TIEECH_RD, model.DueDateThird));
            }
            
            return await reader.GetAll(specificOptions, globalOptions);
        }


        /// <summary>Document d'un avis d'échéance</summary>
        /// <param name="societe">Identifier de la société</param>
        /// <param name="tiers">Identifier du tiers</param>
        /// <param name="id">Identifier de l'avis d'échéance</param>
        /// <param name="type">Identifier du type de document</param>
        /// <returns>Document d'un avis d'échéance</returns>
        [HttpGet]
        [Route("{societe}/avis/{tiers}/{id}/document/{type}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(403, "User cannot access to those data")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]    
        [Produces("application/pdf")]
        public async Task<IActionResult> GetNoticeDocument(string societe, string tiers, string id, string type)
        {
            var reader = new DueDateNoticeReader(dal);

            // The reader receives all four route values and returns the stored document record.
            var doc = await reader.GetDocument(societe, tiers, id, type);

            // Decodes DOCUME_XX in the same way as the attestation download: CRLF pairs removed,
            // Base64 decoded, bytes streamed as application/pdf under the fixed name Document.pdf.
            return new FileStreamResult(new System.IO.MemoryStream(Convert.FromBase64String(doc.DOCUME_XX.Replace("\r\n", ""))), "application/pdf") { FileDownloadName = "Document.pdf" };
        }

    }
}
