/*
 * Serves a harvester's yearly harvest declaration PDFs over HTTP: one action lists the years that
 * have a document and another returns one year's PDF as a file download. Both actions first build
 * a user context from the request and check it against the requested harvester. Only then do they
 * ask the manager from ManagerFactory for data, passing the data layer from the injected
 * IDalApports. The PDF is stored as base64 text, and the download action decodes it into a stream.
 */
using CalreRex.Data.Base.Manager;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Declarative;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Service.Declarative;
using Id.Common.Exceptions.Data;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Impl.Declarative
{
    [ApiController]
    [Route("DeclarationRecolteServices")]
    [ApiExplorerSettings(GroupName = "Declarations")]

    public class HarvestDeclarationServices : ControllerBase, IHarvestDeclarationServices
    {
        private IDalApports dal;

        public HarvestDeclarationServices(IDalApports dal)
        {
            this.dal = dal;
        }

        [HttpGet]
        [Route("annees_documents/{livreur}")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If harvester is not authorized to current user")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IList<string>> GetPdfYears(string livreur)
        {
            var ctx = UserHelper.CreateUserContext();
            var dataAccess = new DataAccessHelper(dal.Dal, ctx);
            // The harvester access check is awaited before any years are read, so it gates the
            // data call that follows.
            await dataAccess.CheckThirdAuthorized(livreur, CompanyTypeFilter.Harvester);

            return await ManagerFactory.GetManager<IPdfHarvestDeclarationManager>().GetYearsForHarvester(dal.Dal, livreur);
        }

        [HttpGet]
        [Route("declarations_recolte/get_pdf/{livreur}/{annee}/")]
        [Produces("application/pdf")]
        [SwaggerResponse(200)]
        [SwaggerResponse(403, "If harvester is not authorized to current user")]
        [SwaggerResponse(404, "Entity does not exist with given code")]
        [SwaggerResponse(405, "Api key or user token is invalid / expired")]
        [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
        public async Task<IActionResult> GetPdf(string livreur, string annee)
        {
            var ctx = UserHelper.CreateUserContext();
            var dataAccess = new DataAccessHelper(dal.Dal, ctx);
            await dataAccess.CheckThirdAuthorized(livreur, CompanyTypeFilter.Harvester);

            var model = await ManagerFactory.GetManager<IPdfHarvestDeclarationManager>().GetPdf(dal.Dal, livreur,  annee);
            // A null model means no PDF is stored for this harvester and year, and it is reported
            // as DataNotFoundException, matching the 404 declared above.
            if (model == null)
            {
                throw new DataNotFoundException();
            }

            // CRLF pairs are removed from the stored base64 text before it is decoded, and the
            // decoded bytes become the response body through an in-memory stream.
            var result = new FileStreamResult(new System.IO.MemoryStream(Convert.FromBase64String(model.DOCPDF_XX.Replace("\r\n",""))), "application/pdf");
            // The download name comes from the stored record, not from the route values, giving
            // the form Declaration_<CODTIE_TI>_<ANNEEV_XX>.PDF.
            var fileName = "Declaration_" + model.CODTIE_TI + "_" + model.ANNEEV_XX + ".PDF";
            result.FileDownloadName = fileName;
            return result;
        }

    }
}
