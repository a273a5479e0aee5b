/*
 * Serves an HTTP GET endpoint that returns a palette report for one harvest year, grouped by the
 * break criteria given in the query string. GetReport builds a FindOptions filter on year, record
 * state, an optional harvest date and, when asked, the user's allowed teams. It then passes that
 * filter and the breaks converted by CreateBreaks to the palette manager. The resulting business
 * reports are mapped to API models. Invalid or missing break lists surface as ValidationException
 * before any query runs.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Data;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace CalreRex.Info.Service.Impl.HarvestFollowUp;

/// <summary>
/// Api de Suivi de la cueillette
/// </summary>
[ApiController]
[Route("ReportPaletteCueilletteServices")]
[ApiExplorerSettings(GroupName = "Harvest follow up")]
public class HarvestFollowUpPaletteReportServices: ControllerBase, IHarvestFollowUpPaletteReportServices
{
    /// <summary>
    /// Used twice per request: as a whole by the team rights handler, and through its Dal property
    /// by the palette manager.
    /// </summary>
    private readonly IDalApports dal;

    /// <summary>
    /// Crée un service
    /// </summary>
    /// <param name="dal">Couche DAL</param>
    public HarvestFollowUpPaletteReportServices(IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Obtient le rapport du suivi de l'état des palettes
    /// </summary>
    /// <param name="year">L'année de cueillette</param>
    /// <param name="breaks">Les critères de rupture du rapport</param>
    /// <param name="date">Filtre additionnel sur la date de cueillette</param>
    /// <param name="restrictUserTeams">Indique si ou restreint les infos aux équipes de l'utilisateurs</param>
    [HttpGet]
    [Route("{annee}/")]
    [SwaggerResponse(200)]
    [SwaggerResponse(400, "Provided data are invalid", typeof(BusinessError))]
    [SwaggerResponse(405, "Api key or user token is invalid / expired")]
    [SwaggerResponse(501, "Error happened in request treatment", typeof(BusinessError))]
    public async Task<IList<PaletteReportInfo>> GetReport([FromRoute(Name = "annee")] string year,
        [FromQuery(Name = "rupture")] IList<string> breaks, [FromQuery(Name = "date")] DateOnly? date= null, 
        [FromQuery(Name = "equipesUtilisateur")] bool restrictUserTeams = false)
    {
        // The manager is fetched on each call rather than injected, so every request gets it from
        // the factory.
        var manager = ManagerFactory.GetManager<IPaletteManager>();

        // critère ordinaire (non user!)
        var finder = new FindOptions();

        // Year must match exactly and any row whose ETACRT_MP equals "SUP" is excluded; later
        // criteria are added on top of these two.
        finder
            .Where(Criteria.Equals(PmcupalFields.ANNEEV_XX, year))
            .And(Criteria.Different(PmcupalFields.ETACRT_MP, "SUP"));

        // Without a date the report covers every harvest day of the year.
        if (date.HasValue)
        {
            finder.AddCriterion(Criteria.Equals(PmcupalFields.DATCUE_MP, date.Value)); 
        }

        // restrait sur les équipes autorisées de l'utilisateur si assez de privilèges
        if (restrictUserTeams)
        {
            // The handler needs the same DAL so the rights lookup and the report query use the
            // same data access layer.
            var handler = new HarvestTeamRightsHandler(dal);
            var rights = await handler.GetAllowedTeams();

            // Even with restrictUserTeams set, no team filter is added when the rights report no
            // restrictions, so the user sees all teams.
            if (rights.WithRestrictions)
            {
                finder.AddCriterion(Criteria.In(PmcupalFields.CODEQU_EQ, rights.AllowedTeams));
            }
        }
        
        // Critères de rupture
        var reports = await manager.GetReports(dal.Dal, finder, CreateBreaks(breaks));

        // Each business report is mapped one-for-one to its API model, keeping the manager's
        // order.
        return reports.MapList<PaletteReport, PaletteReportInfo>();
    }

    /// <summary>
    /// Produces one business criterion per input string, in the same order and without removing
    /// duplicates; for example ["Town","Harvester"] gives [Town, Harvester].
    /// </summary>
    private IList<PaletteBreakCriterion> CreateBreaks(IList<string>? breaks)
    {
        if (breaks != null && breaks.Count == 0)
        {
            throw new ValidationException("Il faut au moins un critère de rupture");
        }
        
        var list = new List<PaletteBreakCriterion>();

        foreach (var b in breaks!)
        {
            var enumVal = EnumHelper.ToEnum<PaletteBreakCriterionInfo>(b);

            // Each API enum value maps to the business value of the same name; any value not
            // listed throws ValidationException, so a newly added enum member must also be added
            // here.
            list.Add(enumVal switch
            {
                PaletteBreakCriterionInfo.HarvestTeam => PaletteBreakCriterion.HarvestTeam,
                PaletteBreakCriterionInfo.CreationDate => PaletteBreakCriterion.CreationDate,
                PaletteBreakCriterionInfo.Harvester => PaletteBreakCriterion.Harvester,
                PaletteBreakCriterionInfo.GrapeVariety => PaletteBreakCriterion.GrapeVariety,
                PaletteBreakCriterionInfo.Town => PaletteBreakCriterion.Town,
                PaletteBreakCriterionInfo.Surface => PaletteBreakCriterion.Surface,
                PaletteBreakCriterionInfo.Center => PaletteBreakCriterion.Center,
                PaletteBreakCriterionInfo.Vehicle => PaletteBreakCriterion.Vehicle,
                PaletteBreakCriterionInfo.CustomData1 => PaletteBreakCriterion.CustomData1,
                PaletteBreakCriterionInfo.CustomData2 => PaletteBreakCriterion.CustomData2,
                PaletteBreakCriterionInfo.CustomData3 => PaletteBreakCriterion.CustomData3,
                PaletteBreakCriterionInfo.CustomData4 => PaletteBreakCriterion.CustomData4,
                PaletteBreakCriterionInfo.CustomData5 => PaletteBreakCriterion.CustomData5,
                PaletteBreakCriterionInfo.QualityNotation => PaletteBreakCriterion.QualityNotation,
                _ => throw new ValidationException("Critère de rupture inconnu")
            });
        }

        return list;
    }
}
