/*
 * Loads one movement header by its identifier, checks that the current user may access the
 * movement's site, then overwrites a few header fields and saves it. UpdateReceiverChoice instead
 * loads the movement with its operations, compartments, lines and samples, derives four flags from
 * all compartments, and writes them to the header. Every method uses the data access passed to the
 * constructor.
 */
using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Sample;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Info.Business.Movement;

public class MovementHandler(IDalCuverie dal)
{
    private readonly IDalCuverie dal = dal;

    /// <summary>
    /// Sets status and status date on the loaded entity and writes it back.
    /// </summary>
    public async Task ChangeState(string numMvt, string stateValue, string date)
    {
        // Get members required
        var mm = ManagerFactory.GetManager<IMovementManager>();
        var idalSys = dal.Dal;

        // Get the movement
        var mvt = await mm.GetByCode(idalSys, new MovementPk { Identifier = numMvt }).GetObjectAsync();
        // A missing movement stops here, before the site check, because that check needs the site
        // code read from the loaded entity.
        if (mvt == null)
        {
            throw new DataNotFoundException("Aucun mouvement n'existe pour le numéro " + numMvt);
        }

        // Check if user can access the site
        var evaluator = new SiteRightsEvaluator(dal);
        // The update below runs only if this check returns normally, so an unauthorized user
        // changes nothing.
        await evaluator.CheckSiteAuthorized(mvt.CODSIT_SE);

        // Both values are stored exactly as given; no date format is checked here.
        mvt.STATOT_MV = stateValue;
        mvt.DATEOT_MV = date;

        await mm.UpdateAsync(idalSys, mvt);
    }

    public async Task UpdateMovementMHIS(string numMvt, string date, string hour, string numDock)
    {
        // Get members required
        var manager = ManagerFactory.GetManager<IMovementManager>();
        var idalSys = dal.Dal;

        // Get the movement
        var mvt = await manager.GetByCode(idalSys, new MovementPk { Identifier = numMvt }).GetObjectAsync();
        if (mvt == null)
        {
            throw new DataNotFoundException("Aucun mouvement n'existe pour le numéro " + numMvt);
        }

        // Check if user can access the site
        var evaluator = new SiteRightsEvaluator(dal);
        await evaluator.CheckSiteAuthorized(mvt.CODSIT_SE);

        // Each value goes through MappingTools.HandleString before it is stored, unlike
        // ChangeState, which stores its raw strings.
        mvt.DATCIT_MV = MappingTools.HandleString(date);
        mvt.HEUCIT_MV = MappingTools.HandleString(hour);
        mvt.NOQUAI_MV = MappingTools.HandleString(numDock);

        await manager.UpdateAsync(dal.Dal, mvt);
    }

    public async Task UpdateReceiverChoice(string numMvt)
    {
        // The tenant's modules decide below whether the MC, RALVATIX or GALRALIN specific rules
        // apply.
        var modules = await ModulesManager.GetInstance(dal.Tenant);
        var movementManager = ManagerFactory.GetManager<IMovementManager>();
        var loader = movementManager.CreateMovementLoader(dal);

        var loadOptions = new FindOptions();
        loadOptions.Where(Criteria.Equals(MvtentFields.NUMMVT_MV, numMvt));

        var movementResult = await loader.LoadMovements(loadOptions, MovementDetailsKind.Operations | MovementDetailsKind.Compartments | MovementDetailsKind.Lines | MovementDetailsKind.Samples);
        var movement = movementResult.FirstOrDefault();
        if (movement == null)
        {
            // An unknown number returns silently here, while the other methods throw
            // DataNotFoundException.
            return;
        }

        var paramHelper = new ParametersHelper(dal.Dal);
        // When this parameter is true, the MC mandatory-sample check runs for every compartment,
        // whatever its split types.
        bool useAllSplitTypes = await paramHelper.GetBoolParameter("MVT_TOPANA", "01", false);
        // choice, allSamples and withSamplesMc can only be set by the loop below. withCuvees is
        // the opposite: it starts false and becomes true once any compartment has a split type
        // with REGTFR_FT "C".
        bool choice = false;
        bool allSamples = true;
        bool withSamplesMc = true;
        bool withCuvees = false;

        var operationHelper = new OperationHelper(dal);
        var sampleGroupHandler = new SampleGroupHandler(dal);
        sampleGroupHandler.Details = true;

        foreach (var compartment in movement.Operations)
        {
            // This runs before the empty-lines skip, so compartments with no lines still count
            // toward withCuvees.
            var (withCuvee, allSplitsProduced) = await ComputeCuveeStatus(compartment);

            if (withCuvee)
            {
                withCuvees = true;
            }

            if (compartment.Lines == null || compartment.Lines.Count == 0)
            {
                continue;
            }

            // A compartment that has lines but no samples forces allSamples to false.
            if (compartment.Samples == null || compartment.Samples.Count == 0)
            {
                allSamples = false;
                continue;
            }

            // Only a CDEST sample with a non-empty value sets choice; choice never goes back to
            // false.
            bool atLeastOneRG = compartment.Samples.Any(a => a.CODANA_AT.Equals("CDEST") && !string.IsNullOrEmpty(a.VALANA_MA));
            if (atLeastOneRG)
            {
                choice = true;
            }

            // Normally once allSamples is false it stays false; with the MC, RALVATIX or GALRALIN
            // specifics it is recomputed per compartment, so the last compartment checked decides.
            if (allSamples || modules.HasSpecific("MC", "RALVATIX", "GALRALIN"))
            {
                allSamples = !compartment.Samples.Any(a => string.IsNullOrEmpty(a.VALANA_MA));
            }

            // After one compartment fails the mandatory check, later compartments skip it.
            if (modules.HasSpecific("MC") && withSamplesMc)
            {
                // For example, if useAllSplitTypes is false and this compartment has no "C" split
                // type, its mandatory samples are not checked.
                var allSplitsOrSplitApproved = useAllSplitTypes || withCuvee;
                if (!allSplitsOrSplitApproved)
                {
                    continue;
                }

                // The analysis group comes from the compartment operation's CODANA_AG value under
                // the "OXX" parameter.
                var analysisGroupCode = await operationHelper.GetStringParameter(compartment.Operation.CODOPE_OP, "OXX", "CODANA_AG");
                var analysisTypes = (await sampleGroupHandler.GetByCode(new SampleTypeGroupKey { Code = analysisGroupCode })).AnalysisTypes;
                // Every mandatory analysis type needs a sample with a value; the first missing one
                // sets the flag to false and ends the scan.
                foreach (var sampleType in analysisTypes.Where(tp => tp.Constraints.Mandatory))
                {
                    var sampleTypeSpecified = compartment.Samples.Any(a => a.CODANA_AT.Equals(sampleType.Code) && !string.IsNullOrEmpty(a.VALANA_MA));
                    if (!sampleTypeSpecified)
                    {
                        withSamplesMc = false;
                        break;
                    }
                }
            }
        }

        movement.Header.SCHOIX_MV = MappingTools.BoolToString(choice);
        movement.Header.SANALY_MV = MappingTools.BoolToString(allSamples);
        movement.Header.SANAMC_MV = MappingTools.BoolToString(withSamplesMc);
        // The header gets "T" only when no compartment had a "C" split type; otherwise it gets an
        // empty string.
        movement.Header.MVTTAI_MV = !withCuvees ? "T" : string.Empty;

        await movementManager.UpdateAsync(dal.Dal, movement.Header);

    }
    /// <summary>
    /// Collects the distinct split type codes of composition entries with a positive volume, then
    /// loads those types. The first flag is true if any loaded type has REGTFR_FT "C". The second
    /// is true only when exactly one type was loaded and it is "C". For example, codes A ("C") and
    /// B (other) give (true, false), and A alone gives (true, true). A null composition, or one
    /// where every volume is zero or less, returns (false, false).
    /// </summary>
    private async Task<(bool withSplit, bool allSplitsProduced)> ComputeCuveeStatus(MovementOperationData compartment)
    {
        if (compartment.Composition == null)
        {
            return (false, false);
        }

        var listCodes = new List<string>();
        listCodes.AddRange(compartment.Composition.Where(c => c.VOLUME_MC > 0).
            Select(c => c.CODTFR_FT).Distinct());

        if (listCodes.Count == 0)
        {
            return (false, false);
        }

        var findOptions = new FindOptions();
        findOptions.AddCriterion(Criteria.In(FractypFields.CODTFR_FT, listCodes));
        var typeSplits = await ManagerFactory.GetManager<ISplitTypeManager>().GetAllAsync(dal.Dal, findOptions);

        bool withSplitBIB = typeSplits.Any(f => f.REGTFR_FT.Equals("C"));
        bool onlySplitBIB = typeSplits.Count == 1 &&
            typeSplits[0].REGTFR_FT.Equals("C");

        return (withSplitBIB, onlySplitBIB);

    }
}
