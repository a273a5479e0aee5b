/*
 * Decides per tenant whether winemaking stage tracking applies, and checks operations against a
 * tank's stage. IsAuthorized lets an operation through when tracking is None or when no operdet
 * rows match its code and direction. Otherwise it asks GetStage for the tank's stage and requires
 * a matching detail code. GetStage reads the current stage sample when no max date is given, or
 * walks sample headers up to that date. MustChange and Inherit read boolean operation parameters
 * through OperationHelper, and only when tracking is on.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Parameter;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;
using Id.Service.Base;
using System.Collections.Immutable;
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement;

namespace Id.Cuverie.Info.Business.WineTank;

/// <summary>
/// Keeps only the injected dal. The stage parameter is fetched again on every call through
/// ParametersHandler for dal.Tenant.
/// </summary>
public class WineTankStageHelper(IDalCuverie dal)
{
    public async Task<bool> IsAuthorized(OperationDefinition operation)
    {
        // Check if Winemaking Stages functionality is activated
        WinemakingStageKind winemakingStage = await ParametersHandler.GetInstance(dal.Tenant).GetWinemakingStage();
        // None is the value this class treats as stage tracking switched off, so every operation
        // passes.
        if (winemakingStage.Equals(WinemakingStageKind.None))
        {
            return true;
        }

        // Check if operation is associated to Winemaking Stage check
        IOperationDetailManager opDetailManager = ManagerFactory.GetManager<IOperationDetailManager>();
        FindOptions search = new FindOptions();
        search.AddCriterion(Criteria.Equals(OperdetFields.CODOPE_OP, operation.Operation));
        // Origin selects the origin detail type; any other direction value selects the destination
        // one.
        search.AddCriterion(Criteria.Equals(OperdetFields.TYPDET_OD, operation.Direction.Equals(OriginDestination.Origin)? "OST":"DST"));
        IList<operdet> authorized =  await opDetailManager.GetAllAsync(dal.Dal, search);
        // A null or empty result means this operation and direction have no stage checks
        // configured.
        if(authorized==null || authorized.Count==0)
        {
            // checks are not configured
            return true;
        }

        // checks are configured
        WineTankStageSearch wt = new()
        {
            Product = operation.Product,
            MaxDate = operation.Instant,
        };
        // If Instant is null, GetStage takes its current-stage path, and the product is not used.
        WineTankWineMakingStage? tankStage = await GetStage(operation.WineTank, wt);
        if(tankStage==null)
        {
            // no stage => not authorized
            return false;
        }

        // The operation is allowed if any configured detail code equals the tank's stage, for
        // example details A and B with stage B gives true.
        return authorized.Any(opd => opd.CODDET_OD.Equals(tankStage.Stage));
    }

    public async Task<WineTankWineMakingStage?> GetStage(WineTankInfo wineTank, WineTankStageSearch? search = null)
    {
        return await GetStage(wineTank.Code, search);
    }

    public async Task<WineTankWineMakingStage?> GetStage(string wineTank, WineTankStageSearch? search = null)
    {
        // Both a null search and a search without MaxDate lead to the current-stage lookup.
        if(search?.MaxDate==null)
        {
            // current date
            FindOptions styCurrentOptions = new();
            styCurrentOptions.AddCriterion(Criteria.Equals(AnacuveFields.CODCUV_CU, wineTank));
            styCurrentOptions.AddCriterion(Criteria.Equals(AnacuveFields.CODANA_AT, "STAD$"));
            IQuery<anacuve> styQuery = ManagerFactory.GetManager<ITankSampleManager>().GetQuery(dal.Dal, styCurrentOptions);
            // Only the first matching row is used, and the query sets no sort order.
            anacuve? styCurrent = await styQuery.FirstOrDefaultAsync();
            if (styCurrent != null)
            {
                // Here StageDate comes from the sample's date string alone, with no time part.
                return new WineTankWineMakingStage { WineTank = wineTank, Stage = styCurrent.VALANA_AD, StageDate = MappingTools.StringToDate(styCurrent.DATANA_AD) };
            }

            return null;
        }

        // Max date
        FindOptions styMaxOptions = new();
        styMaxOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODCUV_CU, wineTank));
        styMaxOptions.AddCriterion(Criteria.Equals(AnaecheFields.CODPRO_PR, search.Product));
        // Headers with an empty stage code are left out, so they can neither start nor end a run
        // of stages.
        styMaxOptions.AddCriterion(Criteria.Different(AnaecheFields.CODSTA_ST, ""));
        // This criterion compares dates only, so headers later on the MaxDate day still pass it;
        // the loop removes them by comparing full date and time.
        styMaxOptions.AddCriterion(Criteria.LessOrEquals(AnaecheFields.DATCRE_AE, search.MaxDate.ToDateString()));
        styMaxOptions.AddToOrderBy(new SortInstruction(AnaecheFields.DATCRE_AE, true));
        styMaxOptions.AddToOrderBy(new SortInstruction(AnaecheFields.HEUCRE_AE, true));

        IList<anaeche> anaCheHeaders = await ManagerFactory.GetManager<ISampleHeaderManager>().GetAllAsync(dal.Dal, styMaxOptions);
        string? lastStage = null;
        WineTankWineMakingStage? lastWineTankWineMakingStage = null;
        foreach (anaeche anaCheHeader in anaCheHeaders)
        {
            // The null-forgiving operator assumes every header yields a date and time.
            DateTime? anaCheHeaderDateTime = MappingTools.MakeDateTime(anaCheHeader.DATCRE_AE, anaCheHeader.HEUCRE_AE);
            if (anaCheHeaderDateTime!.Value.CompareTo(search.MaxDate) <= 0)
            {
                // The first qualifying header fixes the stage, and the loop stops at the first
                // header with a different stage. For example, the sort order S2 10:00, S2 09:00,
                // S1 08:00 gives stage S2.
                if (!string.IsNullOrEmpty(lastStage) && !lastStage.Equals(anaCheHeader.CODSTA_ST))
                {
                    break;
                }
                
                lastWineTankWineMakingStage ??= new WineTankWineMakingStage{Stage = anaCheHeader.CODSTA_ST, WineTank = wineTank };
                lastStage = anaCheHeader.CODSTA_ST;
                // Each further header of the same run overwrites StageDate, so it ends at the
                // run's last header in sort order, 09:00 in the example.
                lastWineTankWineMakingStage.StageDate = MappingTools.MakeDateTime(anaCheHeader.DATCRE_AE, anaCheHeader.HEUCRE_AE);
            }
        }
        // The result is null when no header falls at or before MaxDate.
        return lastWineTankWineMakingStage;
    }

    public async Task<bool>MustChange(OperationInfo operation)
    {
        // Check if Winemaking Stages functionality is activated
        WinemakingStageKind winemakingStage = await ParametersHandler.GetInstance(dal.Tenant).GetWinemakingStage();
        if (winemakingStage.Equals(WinemakingStageKind.None))
        {
            // no stage functionality
            return false;
        }
        OperationHelper opHelper = new(dal);
        // The result is false whenever tracking is None; otherwise it is the operation's CHGSTA_OP
        // flag under DXX.
        return await opHelper.GetBooleanParameter(operation, "DXX", "CHGSTA_OP");
    }

    public async Task<bool>Inherit(OperationInfo operation)
    {
        // Check if Winemaking Stages functionality is activated
        WinemakingStageKind winemakingStage = await ParametersHandler.GetInstance(dal.Tenant).GetWinemakingStage();
        if (winemakingStage.Equals(WinemakingStageKind.None))
        {
            // no stage functionality
            return false;
        }
        
        OperationHelper opHelper = new(dal);
        // Mirrors MustChange but reads the HERSTA_OP flag.
        return await opHelper.GetBooleanParameter(operation, "DXX", "HERSTA_OP");
    }

    /// <summary>
    /// True unless the parameter is None, matching the checks above.
    /// </summary>
    public async Task<bool> IsUsed()
    {
        WinemakingStageKind winemakingStage = await ParametersHandler.GetInstance(dal.Tenant).GetWinemakingStage();
        return !winemakingStage.Equals(WinemakingStageKind.None);
    }
}
