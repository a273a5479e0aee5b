/*
 * Serves weighing bill documents (abstracts and PDF content) and weighing bills over HTTP. The GET
 * routes only wrap their route values into a search model and call the matching POST find method.
 * Every path that reads data first awaits AuthorizationEvaluator.CheckAccessGranted for the
 * current user with the same two codes. Document abstracts come from IWeighingBillDocumentManager
 * and are mapped to info models with MapperFacade. Bills are read through WeighingBillWorker,
 * whose details and deleted-lines flags come from the request.
 */
namespace CalreRex.Info.Service.Impl.Harvest;

using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Weighing;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Harvest;
using CalreRex.Info.Service.Impl.Docs;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Id.Service.Impl;
using Id.Service.RabbitMq.Service;
using Id.Service.Signalr;
using Id.Service.Signalr.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Options;
using Swashbuckle.AspNetCore.Annotations;
using static Id.Security.Base.LoginValidation;

/// <summary>Pesée Ok</summary>
[ApiController]
[Route("BonPeseeServices")]
[ApiExplorerSettings(GroupName = "Harvest")]
public class WeighingBillServices : ControllerBase, IWeighingBillServices
{
    /// <summary>
    /// Harvest data access: the document manager calls receive dal.Dal, while WeighingBillWorker
    /// receives the whole object.
    /// </summary>
    private IDalApports dal;
    /// <summary>
    /// Used only to build the AuthorizationEvaluator for access checks.
    /// </summary>
    private IDalBase dalBase;
    public WeighingBillServices(IDalApports dal, IDalBase dalBase)
    {
        this.dal = dal;
        this.dalBase = dalBase;
    }

    /// <summary>List all document abstracts</summary>
    /// <param name="annee">Optional. year to filter with</param>
    /// <param name="centre">Optional. communal center to filter with</param>
    /// <returns>Array of document abstracts</returns>
    [HttpGet("document/{annee}/{centre?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<WeighingBillDocumentAbstractInfo>> GetDocumentInformations(string annee, string? centre = null)
    {
        // Centre is optional in the route, so Center may stay null. DocNumber and Harvester are
        // never set on this route.
        var findModel = new FindDocumentsModel()
        {
            Year = annee,
            Center = centre
        };
        return await FindDocuments(findModel);
    }

    /// <summary>Get one document abstract</summary>
    /// <param name="annee">Mandatory. year to filter with</param>
    /// <param name="centre">Mandatory. communal center to filter with</param>
    /// <param name="numero">Mandatory. document number</param>
    /// <returns>one document abstract</returns>
    [HttpGet("document/{annee}/{centre}/{numero}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<WeighingBillDocumentAbstractInfo> GetDocumentInformations(string annee, string centre, string numero)
    {
        // Reuses FindDocuments with the document number set, so that method's access check also
        // covers this route.
        var findModel = new FindDocumentsModel()
        {
            Year = annee,
            Center = centre,
            DocNumber = numero
        };
        var resultList = await FindDocuments(findModel);
        // Only the first match is returned, and a null or empty list becomes
        // DataNotFoundException.
        var result = resultList?.FirstOrDefault();
        if (result == null)
        {
            throw new DataNotFoundException();
        }
        return result;
    }

    /// <summary>Search documents</summary>
    /// <param name="model">A year is obligatory, center is optional (use * for All), number is optional</param>
    /// <returns>Array of document abstracts</returns>
    [HttpPost("document/find")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<WeighingBillDocumentAbstractInfo>> FindDocuments(FindDocumentsModel model)
    {
        var evaluator = new AuthorizationEvaluator(dalBase);
        // The check is awaited before the manager query, so it gates every document search,
        // including both GET routes that call this method.
        await evaluator.CheckAccessGranted(GetCurrentUserCode(), "VITPRE", "PT_BPESEE");
        // All four model values, Harvester included, are passed through as given. This method does
        // no interpretation of null or wildcard values.
        var rawResultList = await ManagerFactory.GetManager<IWeighingBillDocumentManager>().GetDocumentAbstracts(dal.Dal, model.Year, model.Center, model.DocNumber, model.Harvester);
        return MapperFacade.MapList<WeighingBillDocumentAbstract, WeighingBillDocumentAbstractInfo>(rawResultList);
    }

    /// <summary>Get the PDF of a bill</summary>
    /// <param name="annee">Mandatory. year to filter with</param>
    /// <param name="centre">Mandatory. communal center to filter with</param>
    /// <param name="numero">Mandatory. document number</param>
    /// <returns>PDF Stream</returns>
    [HttpGet("document/{annee}/{centre}/{numero}/pdf")]
    [Produces("application/pdf")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IActionResult> GetDocument(string annee, string centre, string numero)
    {
        var evaluator = new AuthorizationEvaluator(dalBase);
        await evaluator.CheckAccessGranted(GetCurrentUserCode(), "VITPRE", "PT_BPESEE");

        // All three key parts come straight from the route and are required, unlike in the
        // abstracts search.
        var key = new WeighingBillDocumentPk
        {
            Year = annee,
            Center = centre,
            Number = numero
        };
        var q = ManagerFactory.GetManager<IWeighingBillDocumentManager>().GetByCode(dal.Dal, key);
        var entity = await q.GetObjectAsync();
        if (entity == null)
        {
            throw new DataNotFoundException();
        }
        // The document body is stored as base64 text. CRLF sequences are stripped before decoding,
        // and text that is still not valid base64 makes FromBase64String throw FormatException.
        var stream = new MemoryStream(Convert.FromBase64String(entity.DOCUME_XX.Replace("\r\n", "")));
        // The download name is fixed and never includes the year, center or number.
        var no_file_name = $"Document.pdf";
        return new FileStreamResult(stream, "application/" + "pdf") { FileDownloadName = no_file_name };
    }

    /// <summary>List all bills</summary>
    /// <param name="annee">Optional. year to filter with</param>
    /// <param name="centre">Optional. communal center to filter with</param>
    /// <returns>Array of bills</returns>
    [HttpGet("bon/{annee}/{centre?}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<WeighingBillInfo>> GetBills(string annee, string centre = null, bool details = false, bool historique = false)
    {
        // Builds the same model the POST search takes. Harvester stays unset, so this route never
        // filters by harvester.
        var findModel = new FindBillsModel()
        {
            Filters = new FindBillsFilters()
            {
                Year = annee,
                Center = centre
            },
            Options = new FindBillsOptions()
            {
                Details = details,
                History = historique
            }
        };
        return await FindBills(findModel);
    }

    /// <summary>List all bills by cumulative filters</summary>
    /// <returns>Array of bill info</returns>
    [HttpPost("bon/find")]
    [SwaggerResponse(200)]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<WeighingBillInfo>> FindBills(FindBillsModel model)
    {
        var evaluator = new AuthorizationEvaluator(dalBase);
        await evaluator.CheckAccessGranted(GetCurrentUserCode(), "VITPRE", "PT_BPESEE");
        var options = new FindOptions();
        // model.Filters must be non-null. The year criterion is always added, even when empty,
        // while center and harvester are added only when non-empty, so the filters combine
        // cumulatively.
        options.AddCriterion(Criteria.Equals(PbpeseeFields.ANNEEV_XX, model.Filters.Year));
        if (!string.IsNullOrEmpty(model.Filters.Center))
        {
            options.AddCriterion(Criteria.Equals(PbpeseeFields.CNTPES_XX, model.Filters.Center));
        }
        if (!string.IsNullOrEmpty(model.Filters.Harvester))
        {
            options.AddCriterion(Criteria.Equals(PbpeseeFields.LIVREU_XX, model.Filters.Harvester));
        }
        // Options may be null, in which case both details and deleted lines are off.
        var worker = new WeighingBillWorker(dal)
        {
            WithDetails = model.Options?.Details ?? false,
            WithDeletedLines = model.Options?.History ?? false,
        };
        return await worker.GetAll(options);
    }

    /// <summary>Get one bill</summary>
    /// <param name="annee">Mandatory. year to filter with</param>
    /// <param name="centre">Mandatory. communal center to filter with</param>
    /// <param name="numero">Mandatory. number</param>
    /// <returns>one bill, or nothing if it does not exist</returns>
    [HttpGet("bon/{annee}/{centre}/{numero}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<WeighingBillInfo> GetBill(string annee, string centre, string numero, bool details = false, bool historique = false)
    {
        var evaluator = new AuthorizationEvaluator(dalBase);
        await evaluator.CheckAccessGranted(GetCurrentUserCode(), "VITPRE", "PT_BPESEE");
        var worker = new WeighingBillWorker(dal)
        {
            WithDetails = details,
            WithDeletedLines = historique
        };
        // The worker's result is returned as is, with no null check here, unlike GetDocument.
        var key = new WeighingBillKey(annee, centre, numero);
        return await worker.GetByCode(key);
    }

}
