/*
 * Deletes an input/output movement and detaches it from its planning rows. DeleteDocument builds
 * the list of movement numbers to delete. It includes the linked ClearWines movement number when
 * that module is enabled. It passes the list with the deleteAll flag to MovementDeletionHandler,
 * then removes the quality criteria tied to the movement's compartments. DeletePlan works
 * separately on the removal-request plan rows linked to the movement: it adjusts commitments row
 * by row, clears the link and volume columns in one bulk update, then refreshes weighing-call
 * situation and grouping for each affected row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Planning;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;


namespace Id.Cuverie.Info.Business.Movement.InputOutput
{
  public class IoMovementDeleter
  {
    /// <summary>
    /// Supplies the tenant for the module lookup and the underlying data access handed to every
    /// manager call.
    /// </summary>
    private readonly IDalCuverie dal;


    public IoMovementDeleter(IDalCuverie dal)
    {
      this.dal = dal;
    }


    public async Task DeleteDocument(IoMovementInfo movement, bool deleteAll)
    {
      if (movement == null)
        return;

      IList<string> numbers = new List<string>();
      // The module flag is read from the tenant's ModulesManager on every call. When the module is
      // on, the ClearWines number sits first in the list, ahead of the main movement number.
      if ((await ModulesManager.GetInstance(dal.Tenant)).Modules.ClearWinesModule)
        numbers.Add(movement.ClearWinesMovement);
      numbers.Add(movement.MovementNumber);

      MovementDeletionHandler handler = new MovementDeletionHandler(dal);
      await handler.DeleteMovements(numbers, deleteAll);

      // Runs after the movement deletion call. It relies only on the movement number, operation
      // code, year and third party held by the passed info object.
      await DeleteQualityCriteria(movement);
    }


    /// <summary>
    /// Loads the movement's compartment rows (mvtcom) by movement number and operation code. It
    /// then deletes the quality-criteria rows with the same year and third party whose NOMARC_MC
    /// matches any of those compartments. Example: compartments with NOMARC_MC "A" and "B" delete
    /// criteria rows for "A" and "B" only.
    /// </summary>
    private async Task DeleteQualityCriteria(IoMovementInfo movement)
    {
      IMovementCompartmentManager compartmentManager = ManagerFactory.GetManager<IMovementCompartmentManager>();
      FindOptions options = new FindOptions();
      options.AddCriterion(Criteria.Equals(MvtcomFields.NUMMVT_MV, movement.MovementNumber));
      options.AddCriterion(Criteria.Equals(MvtcomFields.NUMOPE_MO, movement.OperationCode));
      IList<mvtcom> cpts = await compartmentManager.GetAllAsync(dal.Dal, options);

      // With no compartments the IN list would be empty, so the delete call is skipped entirely.
      if (cpts.Count > 0)
      {
        IMarcQualityCriteriaManager manager2 = ManagerFactory.GetManager<IMarcQualityCriteriaManager>();

        options = new FindOptions();
        options.AddCriterion(Criteria.Equals(CritrmFields.ANNEEV_PL, movement.Year));
        options.AddCriterion(Criteria.Equals(CritrmFields.CODTIE_TI, movement.ThirdsList));
        options.AddCriterion(Criteria.In(CritrmFields.NOMARC_MC, cpts.Select(x => x.NOMARC_MC)));

        await manager2.DeleteAllAsync(dal.Dal, options);
      }
    }


    /// <summary>
    /// Loads the plan rows linked to the movement, sorted by movement number then NUMREG_PV.
    /// </summary>
    public async Task DeletePlan(IoMovementInfo movement)
    {
      IRemovalRequestManager manager = ManagerFactory.GetManager<IRemovalRequestManager>();
      FindOptions options = new FindOptions();
      options.AddCriterion(Criteria.Equals(PlandeFields.NUMMVT_MV, movement.MovementNumber));
      options.AddToOrderBy(PlandeFields.NUMMVT_MV, PlandeFields.NUMREG_PV);
      IList<plande> plans = await manager.GetAllAsync(dal.Dal, options);

      CommitmentHandler handler = new CommitmentHandler(dal.Dal);
      // For each plan, the commitment is first updated as an output while the row is still linked.
      // The link and the ENLEVE_PV flag are then reset in memory, and the commitment is updated
      // again as an input, so the handler sees the linked state before the unlinked one.
      foreach (plande plan in plans)
      {
        await handler.UpdateCommitment(plan, InputOutputKind.Output);
        plan.NUMMVT_MV = "";
        plan.ENLEVE_PV = "N";
        await handler.UpdateCommitment(plan, InputOutputKind.Input);
      }

      // Reuses the same options, so the bulk update targets the rows matched by movement number.
      // It blanks every link field and ENLEVE_PV and sets the twelve compartment volumes to zero.
      ISetPropertyBuilder<plande> propertyBuilder = manager.CreateSetPropertyBuilder();
      propertyBuilder.SetProperty(p => p.NUMMVT_MV, string.Empty)
                     .SetProperty(p => p.NUMGRP_MP, string.Empty)
                     .SetProperty(p => p.PREGRP_MV, string.Empty)
                     .SetProperty(p => p.CODCIT_CI, string.Empty)
                     .SetProperty(p => p.VOYAGE_PV, string.Empty)
                     .SetProperty(p => p.NUMREG_PV, string.Empty)
                     .SetProperty(p => p.ENLEVE_PV, string.Empty)
                     .SetProperty(p => p.CPRTOP_MV, string.Empty)
                     .SetProperty(p => p.VOLCPT_01, 0.0)
                     .SetProperty(p => p.VOLCPT_02, 0.0)
                     .SetProperty(p => p.VOLCPT_03, 0.0)
                     .SetProperty(p => p.VOLCPT_04, 0.0)
                     .SetProperty(p => p.VOLCPT_05, 0.0)
                     .SetProperty(p => p.VOLCPT_06, 0.0)
                     .SetProperty(p => p.VOLCPT_07, 0.0)
                     .SetProperty(p => p.VOLCPT_08, 0.0)
                     .SetProperty(p => p.VOLCPT_09, 0.0)
                     .SetProperty(p => p.VOLCPT_10, 0.0)
                     .SetProperty(p => p.VOLCPT_11, 0.0)
                     .SetProperty(p => p.VOLCPT_12, 0.0);
      await manager.UpdateAllAsync(dal.Dal, options, propertyBuilder);

      // Runs after the bulk update and uses the values captured in the loaded plans. Third party,
      // NOMARC_PL, removal date and removal hour are not among the cleared columns.
      WeighingCallHandler weighingCallHandler = new WeighingCallHandler(dal);
      foreach (plande plan in plans)
      {
        await weighingCallHandler.UpdateSituation(plan.CODTIE_TI, plan.NOMARC_PL, null);
        await weighingCallHandler.UpdateGrouping(plan.CODTIE_TI, plan.DATENL_PL, plan.HEUENL_PL);
      }
    }
  }
}
