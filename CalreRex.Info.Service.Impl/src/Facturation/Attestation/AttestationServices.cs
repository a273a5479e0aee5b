/*
 * Serves attestation documents for a company, document type, year and third party: one action
 * returns a single stored document as a PDF download, and the other lists document summaries. Both
 * actions resolve an IAttestationDocumentManager through ManagerFactory on each call. They pass it
 * the data access handle taken from the injected IDalApports, so the controller holds no state
 * beyond that dependency.
 */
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

using CalreRex.Info.Model.Facturation.Attestation;
using CalreRex.Info.Business.Facturation.Payment;
using CalreRex.Info.Service.Facturation.Attestation;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using Swashbuckle.AspNetCore.Annotations;
using Id.Common.Mapping;
using BriroDor.Base;
using CalreRex.Data.Entities.Manager.Facturation.Attestation;
using Id.Common.Exceptions.Base;
using Id.Common.Exceptions.Data;

namespace CalreRex.Info.Service.Impl.Facturation.Attestation
{
    /// <summary>Attestation services</summary>
    [ApiController]
    [Route("AttestationServices")]
    [ApiExplorerSettings(GroupName = "Attestation")]
    public class AttestationServices : ControllerBase, IAttestationServices
    {
        /// <summary>
        /// Set once by the constructor; every action reads dal.Dal from it to reach the data layer.
        /// </summary>
        private IDalApports dal;
        public AttestationServices(IDalApports dal)
        {
            this.dal = dal;
        }
        
        /// <summary>Document d'un type spécifique</summary>
        /// <param name="societe">Identifier de la société</param>
        /// <param name="type">Identifier du type de document</param>
        /// <param name="annee">Identifier de l'année</param>
        /// <param name="tiers">Identifier du tiers</param>
        /// <returns>Document</returns>
        [HttpGet]
        [Route("document/{societe}/{type}/{annee}/{tiers}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]    
        [Produces("application/pdf")]
        public async Task<IActionResult> GetDocument(string societe, string type, string annee, string tiers)
        {
            // All four route segments are passed unchanged, as strings, to GetPdf; no parsing or
            // validation of annee or tiers happens here.
            var doc = await ManagerFactory.GetManager<IAttestationDocumentManager>().GetPdf(dal.Dal, societe, type, annee, tiers);
            if (doc == null)
            {
                // A missing document ends the request with DataNotFoundException instead of
                // returning an empty file.
                throw new DataNotFoundException();
            }
            else
            {
                // DOCUME_XX holds the PDF as Base64 text; CRLF pairs are stripped before decoding,
                // and text that is still not valid Base64 makes Convert.FromBase64String throw
                // FormatException. The download name is always Document.pdf, whatever the inputs.
                return new FileStreamResult(new System.IO.MemoryStream(Convert.FromBase64String(doc.DOCUME_XX.Replace("\r\n", ""))), "application/pdf") { FileDownloadName = "Document.pdf" };
            }
        }

        /// <summary>Informations sur les documents</summary>
        /// <param name="societe">Identifier de la société</param>
        /// <param name="type">Identifier du type de document</param>
        /// <param name="annee">Identifier de l'année</param>
        /// <returns>Document</returns>
        [HttpGet]
        [Route("document/{societe}/{type}/{annee?}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]    
        public async Task<IList<AttestationDocumentInfo>> GetDocumentInformations(string societe, string type, string annee = null)
        {
            // annee is an optional last route segment, so a request to document/{societe}/{type}
            // reaches the manager with annee null; the returned AttestationDocument list is mapped
            // to a list of AttestationDocumentInfo.
            return MapperFacade.MapList<AttestationDocument, AttestationDocumentInfo>((await ManagerFactory.GetManager<IAttestationDocumentManager>().GetDocumentAbstracts(dal.Dal, societe, type, annee)), null);
        }
    }
}
