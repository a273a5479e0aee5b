/*
 * Static helpers for input/output movements. They classify an mvtent row by its movement kind and
 * gather tank/product couples from the endings of a movement's cistern compartments. The couples
 * are returned either as a set or used to find tanks already tied to plan rows.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Id.Common.Tools;

using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.InputOutput;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;


namespace Id.Cuverie.Info.Business.Movement.InputOutput
{
  public static class IoMovementHelper
  {
    /// <summary>
    /// A row counts as an input/output movement when TYPMVT_MV converts to IoMovementKind. An
    /// ArgumentException from the conversion yields false; any other exception propagates to the
    /// caller.
    /// </summary>
    public static bool IsIoMovement(mvtent data)
    {
      try
      {
        EnumHelper.ToEnum<IoMovementKind>(data.TYPMVT_MV);
        return true;
      }
      catch (ArgumentException)
      {
        return false;
      }
    }


    /// <summary>
    /// Returns the codes of tanks that have a removal-request row with the same tank and product
    /// and a non-empty NUMMVT_MV. Unlike GetCoupleTankProduct, it does not guard against null
    /// compartments or endings.
    /// </summary>
    public static async Task<IList<string>> GetNonUpdatableTanks(IDalCuverie dal, IoMovementInfo movement)
    {
      IList<string> result = new List<string>();
      ISet<Tuple<string, string>> movementTanks = new HashSet<Tuple<string, string>>();
      IRemovalRequestManager removalRequestManager = ManagerFactory.GetManager<IRemovalRequestManager>();
      foreach (IoMovementCisternCompartmentInfo cpt in movement.CisternCompartments)
      {
        foreach (IoMovementLineEnd end in cpt.Endings)
        {
          // Each tank/product couple is queried at most once. Tuple compares by value, so repeated
          // endings are skipped.
          if (!movementTanks.Contains(new Tuple<string, string>(end.Code, end.Product)))
          {
            movementTanks.Add(new Tuple<string, string>(end.Code, end.Product));
            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(PlandeFields.CODCUV_CU, end.Code));
            options.AddCriterion(Criteria.Equals(PlandeFields.CODPRO_PR, end.Product));
            options.AddCriterion(Criteria.Different(PlandeFields.NUMMVT_MV, string.Empty));
            // The Contains test short-circuits the query once a tank is listed. Example: endings
            // T1/P1 and T1/P2 where the P1 query matches add T1 once, and the T1/P2 couple is
            // recorded without a query.
            if (!result.Contains(end.Code) && await removalRequestManager.CheckIfExistsAsync(dal.Dal, options))
              result.Add(end.Code);
          }
        }
      }

      return result;
    }


    /// <summary>
    /// Null compartment or ending lists are skipped rather than failing, and duplicate couples
    /// collapse in the set.
    /// </summary>
    public static ISet<Tuple<string, string>> GetCoupleTankProduct(IoMovementInfo movement)
    {
      ISet<Tuple<string, string>> result = new HashSet<Tuple<string, string>>();

      if (movement.CisternCompartments == null)
        return result;

      foreach (IoMovementCisternCompartmentInfo cpt in movement.CisternCompartments)
      {
        if (cpt.Endings != null)
        {
          foreach (IoMovementLineEnd end in cpt.Endings)
          {
            result.Add(new Tuple<string, string>(end.Code, end.Product));
          }
        }
      }

      return result;
    }
  }
}
