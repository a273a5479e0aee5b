/*
 * Deletes every row tied to a list of movement numbers across the movement-related tables, one
 * awaited delete after another. All the manager deletes share one filter on NUMMVT_MV. Samples are
 * removed through SampleHandler instead. A flag decides whether weighings, tanks and schedules are
 * deleted too.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Barrel;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Query.Sort;
using Id.Cuverie.Info.Business.Sample;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement;

public class MovementDeletionHandler
{
    private readonly IDalCuverie dal;

    public MovementDeletionHandler(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Suppression des mouvements associés aux numéros donnés. 
    /// </summary>
    /// <param name="nums">Les numéros de mouvements à supprimer.</param>
    /// <param name="allElements">Supprime aussi les pesées, les cuves et les planifications des mouvements</param>
    public async Task DeleteMovements(IList<string> nums, bool allElements = true)
    {
        // A null or empty list returns at once, so no delete runs without a movement filter.
        if (nums is not { Count: > 0 })
        {
            return;
        }

        var options = new FindOptions();
        // This single options object filters every DeleteAllAsync below by the NUMMVT_MV column.
        options.AddCriterion(Id.Common.Query.Criteria.Criteria.In("NUMMVT_MV", nums));

        await ManagerFactory.GetManager<IMovementManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementOperationManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementPressManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementLineManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementCompartmentManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementSampleManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementTirageManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementLocationHelperManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementSupplyManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IMovementOenologicalProductAddingManager>().DeleteAllAsync(dal.Dal, options);

        // With allElements false, weighing, tank and schedule rows for these movements are kept
        // while the other movement rows are deleted.
        if (allElements)
        {
            await ManagerFactory.GetManager<IMovementWeighingManager>().DeleteAllAsync(dal.Dal, options);
            await ManagerFactory.GetManager<IMovementTankManager>().DeleteAllAsync(dal.Dal, options);
            await ManagerFactory.GetManager<IMovementScheduleManager>().DeleteAllAsync(dal.Dal, options);
        }

        // Sample deletion takes the raw numbers rather than the shared options.
        var handler = new SampleHandler(dal);
        await handler.DeleteSampleForMovement(nums);

        await ManagerFactory.GetManager<IProductClaimAnomalyManager>().DeleteAllAsync(dal.Dal, options);
        await ManagerFactory.GetManager<IBarrelEventManager>().DeleteAllAsync(dal.Dal, options);
    }
}
