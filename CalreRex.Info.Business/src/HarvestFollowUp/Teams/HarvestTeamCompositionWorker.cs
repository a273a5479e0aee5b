/*
 * Reads, lists, creates, updates and soft-deletes harvest team compositions, each stored as a
 * header record plus detail records. Every public operation first checks that the "SEQ" module is
 * enabled for the tenant. It then loads and maps data through the header and detail managers and
 * checks team rights with HarvestTeamRightsHandler. Each write appends a new detail row instead of
 * editing an existing one, and PopulateHistory reads those rows back as a composition's history.
 * The only shared state is the injected dal, whose Dal is passed to every manager call and whose
 * Tenant selects the module set.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Info.Business.Harvest.Data;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Teams;

public class HarvestTeamCompositionWorker
{
    /// <summary>
    /// Supplies both the data access handle given to managers and the tenant used by CheckModule.
    /// </summary>
    private readonly IDalApports dal;

    public HarvestTeamCompositionWorker(IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>Récupère la composition d'une équipe de récolte.</summary>
    public async Task<HarvestTeamCompositionInfo> Get(string year, string identifier, bool withHistory)
    {
        // The module check runs before any lookup, so a disabled module raises
        // DataValidationException even for an unknown identifier.
        await CheckModule();

        Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition? rawComposition = await GetRawData(identifier);

        if (rawComposition == null)
        {
            throw new DataNotFoundException();
        }

        // A record found by identifier but filed under another year is reported exactly like a
        // missing one; for example, a 2023 identifier requested with year "2024" throws
        // DataNotFoundException.
        if (rawComposition.Header.ANNEEV_XX != year)
        {
            throw new DataNotFoundException();
        }

        HarvestTeamCompositionInfo info = MapperFacade.Map<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition, HarvestTeamCompositionInfo>(rawComposition);

        // Rights are checked on the mapped info's HarvestTeam, so the lookup and mapping have
        // already happened when access is refused.
        await CheckDataAccess(info);

        if (withHistory)
        {
            // The single composition is wrapped in a collection so the same batched history query
            // is reused.
            await PopulateHistory([info]);
        }

        return info;
    }

    private async Task<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition?> GetRawData(string identifier)
    {
        IHarvestTeamCompositionHeaderManager manager = ManagerFactory.GetManager<IHarvestTeamCompositionHeaderManager>();
        // Callers treat a null result as not found; a non-null result exposes Header and
        // LastDetail, which the write methods use.
        return await manager.GetHarvestTeamComposition(dal.Dal, identifier);
    }

    public async Task<IEnumerable<HarvestTeamCompositionInfo>> GetAll(HarvestTeamCompositionFilterInfo filter, bool withHistory)
    {
        await CheckModule();

        IHarvestTeamCompositionHeaderManager manager = ManagerFactory.GetManager<IHarvestTeamCompositionHeaderManager>();

        // Sets the manager filter from the info filter
        HarvestTeamCompositionFilter dataFilter = new HarvestTeamCompositionFilter
        {
            Year = filter.Year,
            Teams = filter.Teams,
            User = filter.User,
            FromDate = filter.FromDate,
            ToDate = filter.ToDate,
            IsActive = filter.IsActive,
        };

        // Forces the allowed team filter if any
        HarvestTeamRightsHandler teamRightsHandler = new HarvestTeamRightsHandler(dal);
        // The restriction says whether the current user is limited to a set of teams and, if so,
        // which ones.
        TeamsRestriction teamRestriction = await teamRightsHandler.GetAllowedTeams();
        
        // With no requested teams, a restricted user gets exactly the allowed teams, while an
        // unrestricted user leaves Teams null.
        if (dataFilter.Teams == null)
        {
            dataFilter.Teams = teamRestriction.WithRestrictions
                ? teamRestriction.AllowedTeams
                : null;
        }
        else
        {
            // Requested teams are narrowed to the allowed ones; for example, {A,B} requested and
            // {B,C} allowed gives {B}, and disjoint sets give an empty filter.
            dataFilter.Teams = teamRestriction.WithRestrictions
                ? dataFilter.Teams.Intersect(teamRestriction.AllowedTeams)
                : dataFilter.Teams;
        }

        // Retrieves the composition
        IEnumerable<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition> compositions = await manager.GetAllHarvestTeamCompositions(dal.Dal, dataFilter);

        // Returns the info
        IEnumerable<HarvestTeamCompositionInfo> result = MapperFacade.MapList<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition, HarvestTeamCompositionInfo>(compositions);
        if (withHistory)
        {
            await PopulateHistory(result);
        }
        return result;
    }

    /// <summary>
    /// Adds the HarvestTeamCompositionHistory sub-collection to a set of frontend HarvestTeamCompositionInfo.
    /// </summary>
    private async Task PopulateHistory(IEnumerable<HarvestTeamCompositionInfo> comps)
    {
        // An empty input skips the detail query entirely.
        if (!comps.Any())
        {
            return;
        }

        // Keys are composition identifiers; ToDictionary throws if two compositions share one.
        IDictionary<string, HarvestTeamCompositionInfo> compsByIdentifier = comps.ToDictionary(c => c.Identifier, c => c);

        // A single query fetches detail rows for all requested identifiers. Rows are sorted newest
        // INSTAN_XX first and then by NUMENR_XX descending, so each History list is filled in that
        // order.
        IList<Data.Entities.Model.pseqdet> queryResult = await ManagerFactory.GetManager<IHarvestTeamCompositionDetailManager>()
            .GetQuery(dal.Dal, null)
            .Where(d => compsByIdentifier.Keys.Contains(d.IDENTI_SE))
            .OrderByDesc(d => d.INSTAN_XX)
            .ThenByDesc(d => d.NUMENR_XX)
            .ToListAsync();

        IGenericMapper<Data.Entities.Model.pseqdet, HarvestTeamCompositionHistory> mapper = new MapperFactory().GetMapper<Data.Entities.Model.pseqdet, HarvestTeamCompositionHistory>();
        foreach (Data.Entities.Model.pseqdet history in queryResult)
        {
            // Rows whose IDENTI_SE matches no requested composition are skipped.
            if (compsByIdentifier.TryGetValue(history.IDENTI_SE, out HarvestTeamCompositionInfo? comp))
            {
                // History is created only when a row exists, so compositions without detail rows
                // keep History null.
                comp.History ??= new List<HarvestTeamCompositionHistory>();
                comp.History.Add(mapper.Transform(history));
            }
        }
    }

    /// <summary>Crée une nouvelle composition d'équipe de récolte.</summary>
    public async Task<string> Create(HarvestTeamCompositionInfo info)
    {
        // Identifier, user, instant and active flag are set on the server before the checks,
        // overwriting whatever the caller sent, so validation and mapping see final values.
        info.Identifier = IdGen.GetId();
        info.User = LoginValidation.GetCurrentUserCode();
        info.Instant = DateTime.Now;
        info.ActiveData = true;

        await CheckModule();
        await CheckDataAccess(info);
        // No previous object is passed, so the validator applies creation rules.
        await Validate(info);

        Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition data = MapperFacade.Map<HarvestTeamCompositionInfo, Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition>(info);

        IHarvestTeamCompositionHeaderManager hManager = ManagerFactory.GetManager<IHarvestTeamCompositionHeaderManager>();
        IHarvestTeamCompositionDetailManager dManager = ManagerFactory.GetManager<IHarvestTeamCompositionDetailManager>();

        // The header is inserted before the detail row; its returned numeric id is used only to
        // reread the stored header, whose IDENTI_SE is returned.
        uint createdHeaderId = await hManager.CreateAsync(dal.Dal, data.Header);
        await dManager.CreateAsync(dal.Dal, data.LastDetail);
        Data.Entities.Model.pseqent created = await hManager.GetAsync(dal.Dal, createdHeaderId);
        return created.IDENTI_SE;
    }

    /// <summary>Met à jour les données d'une composition d'équipe de récolte.</summary>
    public async Task Update(string year, string identifier, HarvestTeamCompositionInfo info)
    {
        // The caller's user, instant and active flag are replaced as in Create, but the identifier
        // is taken from the route argument for the lookup.
        info.User = LoginValidation.GetCurrentUserCode();
        info.Instant = DateTime.Now;
        info.ActiveData = true;

        await CheckModule();
        // Rights are checked on the incoming team here and on the stored team below, so moving a
        // composition requires access to both teams.
        await CheckDataAccess(info);

        Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition? rawCurrent = await GetRawData(identifier);

        if (rawCurrent == null)
        {
            throw new DataNotFoundException();
        }

        if (rawCurrent.Header.ANNEEV_XX != year)
        {
            throw new DataNotFoundException();
        }

        HarvestTeamCompositionInfo current = MapperFacade.Map<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition, HarvestTeamCompositionInfo>(rawCurrent);

        await CheckDataAccess(current);

        // Passing current lets the validator compare the new values with the stored ones.
        await Validate(info, current);

        // The mapping receives the stored entity as its update context, so the header written
        // below derives from rawCurrent.
        Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition data = MapperFacade.Map<HarvestTeamCompositionInfo, Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition>(info, new UpdateMappingContext<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition>(rawCurrent));

        IHarvestTeamCompositionHeaderManager hManager = ManagerFactory.GetManager<IHarvestTeamCompositionHeaderManager>();
        IHarvestTeamCompositionDetailManager dManager = ManagerFactory.GetManager<IHarvestTeamCompositionDetailManager>();

        // The header is updated in place while a new detail row is appended, keeping earlier
        // details as history.
        await hManager.UpdateAsync(dal.Dal, data.Header);
        await dManager.CreateAsync(dal.Dal, data.LastDetail);
    }

    /// <summary>Supprime une composition d'équipe de récolte.</summary>
    public async Task Delete(string year, string identifier)
    {
        await CheckModule();

        Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition? rawCurrent = await GetRawData(identifier);

        if (rawCurrent == null)
        {
            throw new DataNotFoundException();
        }

        if (rawCurrent.Header.ANNEEV_XX != year)
        {
            throw new DataNotFoundException();
        }

        HarvestTeamCompositionInfo current = MapperFacade.Map<Data.Entities.Manager.HarvestFollowUp.HarvestTeamComposition, HarvestTeamCompositionInfo>(rawCurrent);

        await CheckDataAccess(current);

        // Throws if the composition is already inactive.
        await ValidatedDeletion(current);

        // Dossier d'en-tête 
        rawCurrent.Header.ACTIVE_XX = false;
        IHarvestTeamCompositionHeaderManager hManager = ManagerFactory.GetManager<IHarvestTeamCompositionHeaderManager>();
        await hManager.UpdateAsync(dal.Dal, rawCurrent.Header);

        // Dossier de composition
        Data.Entities.Model.pseqdet suppressionDetail = (rawCurrent.LastDetail.Clone() as Data.Entities.Model.pseqdet)!;
        suppressionDetail.NUMENR_XX = 0;
        // A fresh detail id keeps the copy from reusing the cloned row's id.
        suppressionDetail.IDTDET_SE = IdGen.GetId();
        // The action type is stored as the enum's description text.
        suppressionDetail.TYPACT_SE = EnumHelper.Description(TeamActionType.Deletion);
        suppressionDetail.INSTAN_XX = DateTime.Now;
        suppressionDetail.CODUTI_UT = LoginValidation.GetCurrentUserCode();

        IHarvestTeamCompositionDetailManager dManager = ManagerFactory.GetManager<IHarvestTeamCompositionDetailManager>();
        await dManager.CreateAsync(dal.Dal, suppressionDetail);
    }

    private async Task ValidatedDeletion(HarvestTeamCompositionInfo obj)
    {
        FuncAsyncValidator<HarvestTeamCompositionInfo> validator = new FuncAsyncValidator<HarvestTeamCompositionInfo>(async (obj, result) =>
        {
            // The check passes only when ActiveData is not false; otherwise it reports "already
            // deleted".
            Validation.Check(result, Conditions.IsDifferent(false), () => obj.ActiveData, "Ce suivi est déjà supprimé");
        });

        ValidationResult validationResults = new ValidationResult();
        // Failures are collected into one ValidationResult and then thrown together as a single
        // DataValidationException.
        await validator.Validate(obj, validationResults).ConfigureAwait(false);
        if (!validationResults.IsValid)
        {
            throw new DataValidationException(validationResults);
        }
    }

    private async Task Validate(HarvestTeamCompositionInfo obj, HarvestTeamCompositionInfo? previousObject = null)
    {
        // previousObject is null on creation and the stored composition on update.
        HarvestTeamCompositionValidator validator = new HarvestTeamCompositionValidator(dal, previousObject);

        ValidationResult validationResults = new ValidationResult();
        await validator.Validate(obj, validationResults).ConfigureAwait(false);
        if (!validationResults.IsValid)
        {
            throw new DataValidationException(validationResults);
        }
    }

    private async Task CheckDataAccess(HarvestTeamCompositionInfo data)
    {
        HarvestTeamRightsHandler teamRightsHandler = new HarvestTeamRightsHandler(dal);
        // Access is refused with SecurityException rather than a not-found error, so a forbidden
        // composition is distinguishable from a missing one.
        if (!await teamRightsHandler.IsTeamAllowed(data.HarvestTeam))
        {
            throw new SecurityException("Vous n'avez pas les droits pour accéder à ce suivi d'équipe");
        }
    }

    /// <summary>Vérifie la disponibilité du module</summary>
    private async Task CheckModule()
    {
        // Modules are resolved per tenant; without "SEQ", every public method stops before
        // touching data.
        ModulesManager modulesManager = await ModulesManager.GetInstance(dal.Tenant);
        if (!modulesManager.HasModule("SEQ"))
        {
            throw new DataValidationException("Le module de suivi des équipes n'est pas activé");
        }
    }
}
