/*
 * Updates the pointing flags of a plan from a raw status code in four awaited bulk updates, run in
 * this order: the plan's movement header, the exit header, the plan's tank lines, then its removal
 * requests. Only status "E" creates links. The link value is exitNumber for "E" and an empty
 * string for any other status.
 */
using Id.Common.Query;
using Id.Common.Query.Criteria;
using System.Linq.Expressions;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Tools;
using Id.Cuverie.Model.Center.PressCenter;
using BriroDor.Base;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities.Manager.Planning;

namespace Id.Cuverie.Info.Business.Center
{
    public class PressingCenterHandler
    {
        /// <summary>
        /// Passed directly to UpdateAllAsync.
        /// </summary>
        ILanteNiaDal dal;

        public PressingCenterHandler(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// exitNumber defaults to an empty string, which makes the exit header update skip.
        /// </summary>
        public async Task UpdatePointingFlags(string planNumber, string status, string exitNumber = "")
        {
           
            var options = new FindOptions();
            options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, planNumber));
            var pressingMovement = "";
            // The comparison is ordinal and case-sensitive, and a null status throws here. For
            // example, status "E" with exitNumber "X1" gives "X1"; status "P" gives "" even if an
            // exitNumber is supplied.
            if (status.Equals("E"))
            {
                pressingMovement = exitNumber;
            }

           
            var movementHeaderManager = ManagerFactory.GetManager<IMovementManager>();
            var entitySetter = movementHeaderManager.CreateSetPropertyBuilder();
            // Every header matching planNumber gets both the status and the link value in one
            // update.
            entitySetter.SetProperty(m => m.CPRTOP_MV, status).SetProperty(m => m.CPRMVT_MV, pressingMovement);
            await movementHeaderManager.UpdateAllAsync(dal, options, entitySetter);

            // Requires both a non-empty exitNumber and status "E". The exit header then points
            // back to planNumber with the same status.
            if ((exitNumber != "")&&(status=="E"))
            {
                var options1 = new FindOptions();
                options1.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, exitNumber));
                var entitySetter1 = movementHeaderManager.CreateSetPropertyBuilder();
                entitySetter1.SetProperty(m => m.CPRTOP_MV, status).SetProperty(m => m.CPRMVT_MV, planNumber);
                await movementHeaderManager.UpdateAllAsync(dal, options1, entitySetter1);
            }

            var options3 = new FindOptions();
            options3.AddCriterion(Criteria.Equals(MvtlccFields.NUMMVT_MV, planNumber));
            var MvtTankManager = ManagerFactory.GetManager<IMovementTankManager>();
            var entitySetter3 = MvtTankManager.CreateSetPropertyBuilder();
            // Tank lines get the same link value as the header, so a status other than "E" clears
            // it.
            entitySetter3.SetProperty(m => m.NUMVID_MN, pressingMovement);
            await MvtTankManager.UpdateAllAsync(dal, options3, entitySetter3);


            var options2 = new FindOptions();
            options2.AddCriterion(Criteria.Equals(PlandeFields.NUMMVT_MV, planNumber));
            var dmdeManager = ManagerFactory.GetManager<IRemovalRequestManager>();
            var entitySetter2 = dmdeManager.CreateSetPropertyBuilder();
            // Removal requests receive only the status code.
            entitySetter2.SetProperty(p => p.CPRTOP_MV, status);
            await dmdeManager.UpdateAllAsync(dal, options2, entitySetter2);
        }
    }
}
