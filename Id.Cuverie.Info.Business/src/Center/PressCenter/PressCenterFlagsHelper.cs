/*
 * Propagates a shipping plan's pointing state and links through four awaited bulk updates, run in
 * this order: the plan's movement header, the output plan's header, the plan's movement tank
 * lines, then the removal requests tied to the plan. Each step builds a FindOptions filter on the
 * plan number and a set-property builder from a manager taken from ManagerFactory, and
 * UpdateAllAsync applies it to every matching row. The state is written as the text returned by
 * Description(). When the state is Shipped, the plan and its lines point to outputShippingPlan;
 * for any other state those links are set to an empty string.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Center.PressCenter;
using BriroDor.Base;
using System.Linq.Expressions;

namespace Id.Cuverie.Info.Business.Center.PressCenter
{
    public class PressCenterFlagsHelper
    {
        /// <summary>
        /// The updates use dal.Dal, not this object itself.
        /// </summary>
        private readonly IDalCuverie dal;

        public PressCenterFlagsHelper(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task UpdateFlags(string shippingPlan, ShippingPlanState state, string outputShippingPlan)
        {
            // Computed once so the header, output header and removal request rows all get the same
            // state text.
            var strState = state.Description();
            //Mettre à jour les indicateurs sur l'entête
            var movementManager = ManagerFactory.GetManager<IMovementManager>();
            //Critéres

            var options = new FindOptions();
            // Matches every header whose NUMMVT_MV equals shippingPlan; all of them get the same
            // values.
            options.Where
                (
                    Criteria.Equals(MvtentFields.NUMMVT_MV, shippingPlan)
                );

            //Action de mise à jour
            var movementSetter = movementManager.CreateSetPropertyBuilder();
            movementSetter.SetProperty(m => m.CPRTOP_MV, strState);
            //if the state is Shipped then a link is set from pressding movement to expedition movement
            if (state == ShippingPlanState.Shipped)
            {
                movementSetter.SetProperty(m => m.CPRMVT_MV, outputShippingPlan);
            }
            else
            {
                // Writing an empty string, not leaving the field as it was, removes a link set by
                // an earlier Shipped call.
                movementSetter.SetProperty(m => m.CPRMVT_MV, string.Empty);
            }
            await movementManager.UpdateAllAsync(dal.Dal, options, movementSetter);

            //MAJ expedition
            if (!string.IsNullOrEmpty(outputShippingPlan))
            {
                // This block runs for any state whenever outputShippingPlan is non-empty. It gives
                // the output header the same state and a back link to shippingPlan, so the two
                // headers reference each other.
                var optionsForExpedition = new FindOptions();
                optionsForExpedition.Where
                    (
                         Criteria.Equals(MvtentFields.NUMMVT_MV, outputShippingPlan)
                    );
                // A fresh builder is created so that properties set for the first update are not
                // carried over.
                movementSetter = movementManager.CreateSetPropertyBuilder();
                movementSetter.SetProperty(m => m.CPRTOP_MV, strState).SetProperty(m => m.CPRMVT_MV, shippingPlan);
                await movementManager.UpdateAllAsync(dal.Dal, optionsForExpedition, movementSetter);
            }

            //Mettre à jour les indicateurs de lignes
            var tankOptions = new FindOptions();
            // Tank lines are selected by their own NUMMVT_MV field, the plan number of their
            // parent movement.
            tankOptions.Where
                (
                    Criteria.Equals(MvtlccFields.NUMMVT_MV, shippingPlan)
                );

            var mvtTankManager = ManagerFactory.GetManager<IMovementTankManager>();
            var tankSetter = mvtTankManager.CreateSetPropertyBuilder();
  

            //if the state is Shipped then a link is set from the movement line to the expedition movement

            if (state == ShippingPlanState.Shipped)
            {
                // For example, with plan P1, output X1 and state Shipped, every P1 tank line gets
                // NUMVID_MN = X1.
                tankSetter.SetProperty(m => m.NUMVID_MN, outputShippingPlan);
            }
            else
            {
                tankSetter.SetProperty(m => m.NUMVID_MN, string.Empty);
            }
            await mvtTankManager.UpdateAllAsync(dal.Dal, tankOptions, tankSetter);


            //Mise à jour indicateurs sur demande de depart
            var removalOptions = new FindOptions();
            // Removal requests get only the state text; no link is written to them.
            removalOptions.Where(Criteria.Equals(PlandeFields.NUMMVT_MV, shippingPlan));

            var removalManager = ManagerFactory.GetManager<IRemovalRequestManager>();
            var removalSetter = removalManager.CreateSetPropertyBuilder();
            removalSetter.SetProperty(p => p.CPRTOP_MV, strState);
            await removalManager.UpdateAllAsync(dal.Dal, removalOptions, removalSetter);
        }
    }
}
