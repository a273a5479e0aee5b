/*
 * Pushes palettes to the Process2Wine intake ticket API and keeps a per-palette transmission
 * record (pmcutrf) holding the remote ticket id and a transmitted flag. SendPalette loads that
 * record and the palette's weighing, asks InterfaceHelper whether to send, builds the ticket, then
 * POSTs a new ticket or PUTs an update and saves the record. SendDeletedPalette deletes the remote
 * ticket of a palette in state "SUP" and resets the record. API callers come from a pool keyed by
 * tenant and a profile parameter name, and grape varieties are translated through a Transcodifier.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.External.Process2Wine;
using CalreRex.Info.Business.External.Process2Wine.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;
using Id.Service.Caller;
using System.Net;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine;

public class IntakeTicketInterfaceHandler
{
    private readonly IDalApports dal;
    /// <summary>
    /// Translates the palette's grape variety code in GetVarietal.
    /// </summary>
    private readonly Transcodifier transcodifier;

    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Parameter naming the API connection profile used to pick the caller pool.
    /// </summary>
    private static readonly string ApiProfileParameterName = "MCU_APIP2W_APIITF";
    /// <summary>
    /// Parameter whose value becomes the ticket's EstateCode, read with an empty default.
    /// </summary>
    private static readonly string RootEntityParameterName = "MCU_APIP2W_ENTITY";

    public IntakeTicketInterfaceHandler(IDalApports dal)
    {
        this.dal = dal;
        this.transcodifier = new Transcodifier(dal);
    }

    /// <summary>
    /// The pool is looked up per tenant and profile name, and each call asks it for a caller, so
    /// one handler may use several callers in a single send.
    /// </summary>
    private async Task<Process2WineApiCaller> GetCaller()
    {
        var pool = Process2WineApiConnectionPool.GetInstance(this.dal.Tenant, ApiProfileParameterName);
        return await pool.GetCaller();
    }

    public async Task SendPalette(PaletteInfo palette, PaletteInfo? oldPalette = null)
    {
        // The record is never null here: when none is stored a default with id 0 and flag false is
        // built.
        var (transmissionExists, transmission) = await this.GetTransmissionInformations(palette);
        var weighingInfo = await this.GetWeighingInformations(palette);

        if (!InterfaceHelper.PaletteMustBeSent(palette, oldPalette, weighingInfo, transmission))
        {
            return;
        }

        try
        {
            // CreateIntakeTicket relies on PaletteMustBeSent having rejected a missing weighing,
            // since it reads weighingInfo without a null check.
            var ticket = await this.CreateIntakeTicket(palette, weighingInfo, transmission);
            var client = await this.GetCaller();

            RestResponse result;
            // The flag is cleared first so that it stays false and is saved that way if the call
            // fails or returns another status.
            transmission.P2WTCK_TR = false;

            // Id 0 means no remote ticket yet: id 0 posts to "intaketickets", while id 42 puts to
            // "intaketickets/42".
            if (transmission.P2WTCK_ID == 0)
            {
                result = await client.Post(new BasicBodyRequest<IntakeTicketModel>("intaketickets", ticket));
            }
            else
            {
                result = await client.Put(new BasicBodyRequest<IntakeTicketModel>($"intaketickets/{transmission.P2WTCK_ID}", ticket));
            }

            if (result != null && result.StatusCode.IsOneOf(HttpStatusCode.OK, HttpStatusCode.Created))
            {
                var deserializer = new Process2WineResponseReader();
                var deserializedResult = deserializer.DeserializeObject<IntakeTicketModel>(result.Content);

                transmission.P2WTCK_TR = true;
                // The id from the response is kept so later sends update this ticket instead of
                // creating another.
                transmission.P2WTCK_ID = deserializedResult.Identifier!.Value;
            }
            else if (result != null)
            {
                Logger.Error("Failed to create intake ticket from palette, returned status code {HttpStatus}, returned message {ResponseMessage}", result.StatusCode, result.Content);
            }
            else
            {
                Logger.Error("Failed to create intake ticket from palette");
            }
        }
        catch (Process2WineException exception)
        {
            Logger.Error(exception, "Failed to create intake ticket from palette");
        }

        // Runs after both success and caught Process2WineException, so the record is saved with
        // its flag either way; other exceptions skip this save.
        await ManagerFactory.GetManager<IPaletteInterfaceTransferManager>().CreateOrUpdateAsync(this.dal.Dal, transmission);
    }

    public async Task SendDeletedPalette(PaletteInfo palette)
    {
        // Only palettes whose state is exactly "SUP" reach the API.
        if (!palette.CurrentState.Equals("SUP"))
        {
            return;
        }

        var (transmissionExists, transmission) = await this.GetTransmissionInformations(palette);

        // Id 0 covers both a palette never sent and a default record built because none was
        // stored, so only stored records with a remote ticket go on to UpdateAsync.
        if (transmission == null || transmission.P2WTCK_ID == 0)
        {
            return;
        }

        try
        {
            transmission.P2WTCK_TR = false;

            await this.DeleteTicket(palette, transmission);

            // Resetting the id to 0 makes a later SendPalette post a new ticket rather than put to
            // a deleted one.
            transmission.P2WTCK_ID = 0;
            transmission.P2WTCK_TR = true;
        }
        catch (Process2WineException exception)
        {
            Logger.Error(exception, "Palette {PaletteId} ({PaletteCode}). Failed to delete intake ticket from palette", palette.Identifier, palette.ExternalCode);
        }

        await ManagerFactory.GetManager<IPaletteInterfaceTransferManager>().UpdateAsync(this.dal.Dal, transmission);
    }

    private async Task<PaletteWeighingInfo?> GetWeighingInformations(PaletteInfo palette)
    {
        var weighingEntity = await ManagerFactory.GetManager<IPaletteWeighingManager>().GetForPalette(this.dal.Dal, palette.Identifier);
        return MapperFacade.Map<pmcupes, PaletteWeighingInfo>(weighingEntity);
    }

    /// <summary>
    /// Looks up the record by palette identifier; the boolean tells whether it came from the store
    /// or is a new, unsaved default.
    /// </summary>
    private async Task<Tuple<bool, pmcutrf>> GetTransmissionInformations(PaletteInfo palette)
    {
        var transmissionManager = ManagerFactory.GetManager<IPaletteInterfaceTransferManager>();
        var pk = new PaletteInterfaceTransferPk()
        {
            Identifier = palette.Identifier
        };

        var transmission = await transmissionManager.GetByCode(this.dal.Dal, pk).GetObjectAsync();

        var exists = true;
        if (transmission == null)
        {
            transmission = new pmcutrf
            {
                IDTPAL_MP = palette.Identifier,
                P2WTCK_TR = false,
                P2WTCK_ID = 0,
            };
            exists = false;
        }
        else
        {
            exists = true;
        }

        return new Tuple<bool, pmcutrf>(exists, transmission);
    }

    private async Task<IntakeTicketModel> CreateIntakeTicket(PaletteInfo palette, PaletteWeighingInfo? weighingInfo, pmcutrf? transmission)
    {
        IntakeTicketModel ticket;

        // With a known id, the current remote ticket is fetched and then overwritten field by
        // field, so fields this method does not set keep their remote values; only status 200 is
        // accepted, anything else throws Process2WineException, which SendPalette catches.
        if (transmission != null && transmission.P2WTCK_ID != 0)
        {
            var client = await this.GetCaller();
            var request = new BasicRequest($"intaketickets/{transmission.P2WTCK_ID}");
            var result = await client.Get(request);
            if (result != null && result.StatusCode == HttpStatusCode.OK)
            {
                var deserializer = new Process2WineResponseReader();
                ticket = deserializer.DeserializeObject<IntakeTicketModel>(result.Content);
            }
            else if (result != null)
            {
                throw new Process2WineException($"Failed to get intake ticket {transmission.P2WTCK_ID}, response {result.StatusCode}, returned message {result.Content}");
            }
            else
            {
                throw new Process2WineException($"Failed to get intake ticket {transmission.P2WTCK_ID}");
            }
        }
        else
        {
            ticket = new IntakeTicketModel()
            {
                Code = await this.CreateIntakeTicketCode(palette),
            };
        }

        var parameters = ParametersHandler.GetInstance(this.dal.Tenant);

        // The cast keeps only whole kilograms, dropping any fraction toward zero, e.g. 512.7
        // becomes 512.
        ticket.Quantity = (int)weighingInfo.NetWeight;
        ticket.Unit = "kg";
        ticket.IntakeType = IntakeType.Manual;
        ticket.PackageCount = weighingInfo.CratesCount;
        ticket.PackageType = "bins";
        ticket.Location = palette.ArrivalCenter;
        ticket.IntakeDate = palette.HarvestDate!.Value;
        ticket.Team = palette.HarvestTeam;
        // Read through the tenant's parameter cache with long-term caching, so changes to the
        // parameter may not show at once.
        ticket.EstateCode = await parameters.GetStringParameter(RootEntityParameterName, "", ParametersCacheDuration.LongTerm);

        // Field and Farmer are only created when absent, so other properties of a fetched ticket's
        // objects survive.
        ticket.Field ??= new Field();
        ticket.Field.Code = palette.VinitecaSurfaceIdentifier;

        ticket.Farmer ??= new Person();
        ticket.Farmer.Code = palette.VinitecaHarvester;

        ticket.Varietal = await this.GetVarietal(palette);

        return ticket;
    }

    private async Task<Varietal> GetVarietal(PaletteInfo palette)
    {
        var varietalCode = palette.GrapeVariety;

        // When the transcodifier returns source codes for the variety, the first one is sent;
        // otherwise the palette's own code is used unchanged.
        var translations = await this.transcodifier.GetSource(CodeType.GrapeVariety, palette.GrapeVariety);
        if (translations.Any())
        {
            varietalCode = translations.First();
        }

        return new Varietal() { Code = varietalCode };
    }

    /// <summary>
    /// The code is the palette's external code, an underscore and the time of its "CRE" action
    /// formatted yyyyMMdd_HHmm; the method assumes such an action exists.
    /// </summary>
    private async Task<string?> CreateIntakeTicketCode(PaletteInfo palette)
    {
        var actionManager = ManagerFactory.GetManager<IPaletteActionManager>();

        var options = new FindOptions();
        options.Where(Criteria.Equals(PmcuactFields.IDTPAL_MP, palette.Identifier))
            .And(Criteria.Equals(PmcuactFields.TYPACT_MA, "CRE"));

        pmcuact? action = await actionManager.GetQuery(this.dal.Dal, options).FirstOrDefaultAsync();

        return palette.ExternalCode + "_" + action!.HORODA_MA.ToString(@"yyyyMMdd_HHmm");
    }

    private async Task DeleteTicket(PaletteInfo palette, pmcutrf? transmission)
    {
        // Does nothing when there is no remote id; only status 200 counts as a successful delete,
        // and any other response throws Process2WineException for SendDeletedPalette to catch.
        if (transmission != null && transmission.P2WTCK_ID != 0)
        {
            var client = await this.GetCaller();
            var request = new BasicRequest($"intaketickets/{transmission.P2WTCK_ID}");
            var result = await client.Delete(request);
            if (result != null && result.StatusCode == HttpStatusCode.OK)
            {
                return;
            }
            else if (result != null)
            {
                throw new Process2WineException($"Failed to get intake ticket {transmission.P2WTCK_ID}, response {result.StatusCode}, returned message {result.Content}");
            }
            else
            {
                throw new Process2WineException($"Failed to get intake ticket {transmission.P2WTCK_ID}");
            }
        }
    }
}
