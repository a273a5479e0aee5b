/*
 * Exposes pass-ticket records ("reprises") and their bills ("bons") as REST endpoints, with each
 * action first checking the current user's access against the fixed option pair
 * "VITPRE"/"PT_REPLPS". Reads go through ReadingServiceHelper over the preplps entity. Writes are
 * delegated to a fresh PassTicketWorker between OpenTransactionAsync and CommitTransactionAsync on
 * the shared dal.Dal. When the request headers give a non-Internal identity type, incoming
 * harvester and deposit codes are turned into internal codes before the transaction opens.
 * Returned records have their codes turned back into the caller's external form after commit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Business.Stocks;
using CalreRex.Info.Model.Stocks;
using CalreRex.Info.Service.Stocks;
using CalreRex.Common.Tools.Service;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;
using CalreRex.Data.Base;
using CalreRex.Data.Base.Business.Rights;
using Id.Security.Base;

namespace CalreRex.Info.Service.Impl.Stocks;

[ApiController]
[Route("RepriseLaissezPasserServices")]
[ApiExplorerSettings(GroupName = "Stocks")]
public class PassTicketServices : ControllerBase, IPassTicketServices
{
    /// <summary>
    /// Used only to build the AuthorizationEvaluator; all record reads, writes and transactions go
    /// through dal.Dal instead.
    /// </summary>
    private IDalBase dalBase;
    private IDalApports dal;

    /// <summary>
    /// Both data-access objects are supplied by the caller, so one controller instance shares a
    /// single dal across its worker, helpers and transaction calls.
    /// </summary>
    public PassTicketServices(IDalBase dalBase, IDalApports dal)
    {
        this.dalBase = dalBase;
        this.dal = dal;
    }

    [HttpGet]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<PassTicketInfo>> GetAll()
    {
        // The access check comes before the query, so the read is reached only after
        // CheckAccessGranted has run for this user and option.
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        // Reads every preplps row as a PassTicketInfo, with uint as the key type.
        var data = await new ReadingServiceHelper<PassTicketInfo, preplps, uint>()
            .GetAll(dal.Dal);

        // Cast keeps the same object references, so codes rewritten in the temporary list also
        // change the items in data that is returned.
        await SubstituteIdentitiesOut(data.Cast<PassTicketHeaderInfo>().ToList());

        return data;
    }

    [HttpGet]
    [Route("{idt}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<PassTicketInfo> Get(string idt)
    {
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        var result = await new ReadingServiceHelper<PassTicketInfo, preplps, uint>()
            .GetByCode(dal.Dal, new PassTicketKey { Identifier = idt });

        // A missing record becomes DataNotFoundException, matching the 404 this action declares.
        if (result is null)
        {
            throw new DataNotFoundException();
        }

        // The collection expression wraps the single record in a list for the shared conversion
        // method.
        await SubstituteIdentitiesOut([result]);

        return result;
    }

    [HttpPost]
    [Route("")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<PassTicketInfo> Create(PassTicketHeaderInfo reprise)
    {
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        var worker = new PassTicketWorker(dal);
        // Codes are converted before the transaction opens, so an unknown harvester fails with
        // DataValidationException without any write having started.
        await SubstituteIdentitiesIn([reprise]);

        await dal.Dal.OpenTransactionAsync();
        // The worker writes through the same dal whose transaction was just opened, so its changes
        // are committed together on the next line.
        var result = await worker.CreateReprise(reprise);
        await dal.Dal.CommitTransactionAsync();

        // Conversion runs after commit, so the stored record keeps internal codes and only the
        // response carries external ones.
        await SubstituteIdentitiesOut(new List<PassTicketHeaderInfo> { result });

        return result;
    }

    [HttpDelete]
    [Route("{idt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task Delete(string idt)
    {
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        var worker = new PassTicketWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        await worker.DeleteReprise(idt);
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpPut]
    [Route("{idt}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<PassTicketInfo> Update(string idt, UpdatePassTicketModel model)
    {
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        var worker = new PassTicketWorker(dal);
        // Only the PassTicket part of the model is converted; idt from the route is passed to the
        // worker unchanged.
        await SubstituteIdentitiesIn([model.PassTicket]);

        await dal.Dal.OpenTransactionAsync();
        var result = await worker.Update(idt, model.PassTicket);
        await dal.Dal.CommitTransactionAsync();

        await SubstituteIdentitiesOut(new List<PassTicketHeaderInfo> { result });

        return result;
    }

    // API BONS DE PASSAGE
    [HttpPost]
    [Route("bon/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<string> SubmitPiece(PassTicketBillInfo bon)
    {
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        var worker = new PassTicketWorker(dal);
        // Uses the bill overload, which converts the bill-level deposit and each detail's
        // harvester.
        await SubstituteIdentitiesIn(bon);

        await dal.Dal.OpenTransactionAsync();
        var result = await worker.CreateOrUpdatePiece(bon);
        await dal.Dal.CommitTransactionAsync();

        // The worker's string result is returned as is, with no outgoing code conversion.
        return result;
    }

    [HttpDelete]
    [Route("bon/{idtGroupe}")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task DeletePiece(string idtGroupe, [FromQuery] PassTicketIdentifierType idtType = PassTicketIdentifierType.Group)
    {
        // Performs the same access check as every other action, before the identifier is built.
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        // The identifier type defaults to Group when the query string omits it. The body variant
        // below takes both parts from the client instead.
        var idt = new PassTicketIdentifier { Identifier = idtGroupe, IdentifierType = idtType };

        // Deletion is keyed by the identifier object alone; no header-based code conversion
        // happens on this path.
        var worker = new PassTicketWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        await worker.DeletePiece(idt);
        await dal.Dal.CommitTransactionAsync();
    }

    [HttpDelete]
    [Route("bon/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(StatusCodes.Status403Forbidden, "If user cannot access to this option")]
    [SwaggerResponse(404, "Entity does not exist with given code")]
    [SwaggerResponse(StatusCodes.Status405MethodNotAllowed, "Api key or user token is invalid / expired")]
    [SwaggerResponse(StatusCodes.Status501NotImplemented, "Error happened in request treatment", typeof(BusinessError))]
    public async Task DeletePieceWithIdentifier([FromBody] PassTicketIdentifier idt)
    {
        // Both the identifier and its type come from the request body, so there is no Group
        // default here.
        await new AuthorizationEvaluator(dalBase).CheckAccessGranted(LoginValidation.GetCurrentUserCode(), "VITPRE",
            "PT_REPLPS");

        var worker = new PassTicketWorker(dal);

        await dal.Dal.OpenTransactionAsync();
        // The same worker call as the route variant, so both delete endpoints act identically once
        // the identifier is built.
        await worker.DeletePiece(idt);
        await dal.Dal.CommitTransactionAsync();
    }

    /// <summary>
    /// Converts codes in place on the given objects. An unresolved harvester throws, but the
    /// deposit is optional: a blank deposit stays blank.
    /// </summary>
    private async Task SubstituteIdentitiesIn(IList<PassTicketHeaderInfo> reprises)
    {
        // Internal callers already send internal codes, so the whole conversion is skipped for
        // them.
        var type = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();

        if (type != IdentityType.Internal)
        {
            var helper = new EntityIdentifierHelper(dal.Dal);
            foreach (var rep in reprises)
            {
                //livreur
                var harvester = await helper.GetTiers<IHarvesterManager>(rep.Harvester, type);

                // For example, a harvester code with no match yields an empty result and aborts
                // the request with the French validation message.
                if (string.IsNullOrEmpty(harvester))
                {
                    throw new DataValidationException(($"Aucun livreur ne correspond pour le code {rep.Harvester}"));
                }

                rep.Harvester = harvester;

                // Centre réception
                var centreReceipt = await helper.GetCentre(rep.Deposit, type);
                if (!string.IsNullOrEmpty(rep.Deposit))
                {
                    rep.Deposit = centreReceipt;
                }
            }
        }
    }

    /// <summary>
    /// Gathers the distinct codes from all records so that each kind is looked up in one batch
    /// query, rather than once per record.
    /// </summary>
    private async Task SubstituteIdentitiesOut(List<PassTicketHeaderInfo> reprises)
    {
        var type = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();

        if (type == IdentityType.Internal)
        {
            return;
        }

        // Sets remove duplicates: ten records sharing two harvesters give a single IN criterion
        // with two values.
        ISet<string> tiers = new HashSet<string>();
        ISet<string> centres = new HashSet<string>();

        foreach (var p in reprises)
        {
            tiers.Add(p.Harvester);
            centres.Add(p.Deposit);
        }

        var helper = new EntityIdentifierHelper(dal.Dal);

        ThirdCodeMap tiersMap = null;

        // An empty input leaves both sets empty and both maps null, but the final loop then has no
        // items, so no null map is used.
        if (tiers.Count > 0)
        {
            var someTierManager = ManagerFactory.GetManager<IHarvesterManager>();

            var criteria = new FindOptions();

            // Limits the harvester lookup to the collected internal codes in column CODTIE_TI.
            criteria.AddCriterion(Criteria.In("CODTIE_TI", tiers));

            // The map's external side is read from the column that EntityIdentifierHelper picks
            // for the caller's identity type.
            tiersMap = await someTierManager.GetCodesMap(dal.Dal, criteria, helper.GetTiersColumnName(type));
        }

        CentreCodeMap centresMap = null;
        if (centres.Count > 0)
        {
            var centreManager = ManagerFactory.GetManager<ICenterManager>();

            var criteria = new FindOptions();

            // The same batch filter for centres, on column CODCEN_CN.
            criteria.AddCriterion(Criteria.In("CODCEN_CN", centres));

            centresMap = await centreManager.GetCodesMap(dal.Dal, criteria, helper.GetCentreColumnName(type));
        }

        foreach (var p in reprises)
        {
            // Empty or null codes are left untouched; only filled codes are replaced by their
            // external value from the map.
            if (!string.IsNullOrEmpty(p.Harvester))
            {
                p.Harvester = tiersMap.GetExternal(p.Harvester);
            }

            if (!string.IsNullOrEmpty(p.Deposit))
            {
                p.Deposit = centresMap.GetExternal(p.Deposit);
            }
        }
    }

    /// <summary>
    /// Unlike the header overload, the deposit here sits on the bill itself, while harvesters are
    /// resolved for each detail line.
    /// </summary>
    private async Task SubstituteIdentitiesIn(PassTicketBillInfo bon)
    {
        var type = HttpHeaderHelper.GetHelper(Request.Headers).GetIdentityType();

        if (type != IdentityType.Internal)
        {
            var helper = new EntityIdentifierHelper(dal.Dal);

            // Centre réception
            var centreReceipt = await helper.GetCentre(bon.Deposit, type);

            // As for headers, a blank deposit stays blank, and a filled one takes whatever
            // GetCentre returned.
            if (!string.IsNullOrEmpty(bon.Deposit))
            {
                bon.Deposit = centreReceipt;
            }

            // Every detail must resolve its harvester. The first failure throws, leaving earlier
            // details already rewritten in memory.
            foreach (var det in bon.Details) //Pour chaque bond de passage mettre le bon livreur
            {
                //livreur
                var harvester = await helper.GetTiers<IHarvesterManager>(det.Harvester, type);

                if (string.IsNullOrEmpty(harvester))
                {
                    throw new DataValidationException(($"Aucun livreur ne correspond pour le code {det.Harvester}"));
                }

                det.Harvester = harvester;
            }
        }
    }
}
