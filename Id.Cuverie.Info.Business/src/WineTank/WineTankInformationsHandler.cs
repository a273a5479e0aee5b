/*
 * Recomputes a wine tank's state from its movement history and saves it. UpdateVolume first
 * deletes every operation row for the tank code. DoUpdateTankInformations then fills the tank
 * object in place from the provider's figures at a null date, the tenant's volume parameter and
 * the location's site. Next the tank row is reloaded, remapped from the object and saved, and the
 * provider's operations are inserted again without duplicates. Volumes are floored at 0.1, which
 * the code treats as an empty tank.
 */
using System;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.WineTank;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Common.Mapping;
using Id.Common.Query;
using BriroDor.Base;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Tank;
using System.Collections.Generic;
using System.Linq;
using Id.Common.Query.Criteria;

namespace Id.Cuverie.Info.Business.WineTank
{
    public class WineTankInformationsHandler
    {
        private IDalCuverie dal;

        public WineTankInformationsHandler(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// The previous product and volume are captured before DoUpdateTankInformations overwrites
        /// them on the same object, so the final test sees only changes made by the recomputation.
        /// </summary>
        public async Task UpdateVolume(WineTankInfo tank, UpdateVolumeOptions options = null)
        {
            await DeleteTankOperations(tank);

            (string Product, decimal Volume) previous = (tank.Product, tank.Volume);

            var tankInfos = await DoUpdateTankInformations(tank);

            var manager = ManagerFactory.GetManager<ITankManager>();
            var data = await manager.GetByCode(dal.Dal, new TankPk() { Code = tank.Code }).GetObjectAsync();
            // The loaded row is passed as the mapping context, and the mapped result replaces
            // data; that result is both saved and handed to the analysis update.
            data = MapperFacade.Map<WineTankInfo, cuve>(tank, new UpdateMappingContext<cuve>(data));
            await manager.UpdateAsync(dal.Dal, data);

            await UpdateTankOperations(tank, tankInfos.Operations);

            // A null options counts as not asking. For example, a volume recomputed from 120 to 80
            // triggers the analysis update even without options.
            if (options?.UpdateAnalysis == true || !string.Equals(previous.Product, tank.Product) || previous.Volume != tank.Volume)
            {
                var handler = new Analysis.AnalysisHandler(dal);
                await handler.UpdateTankAnalysis(data);
            }
        }

        public class UpdateVolumeOptions
        {
            public bool UpdateAnalysis { get; init; }
        }

        /// <summary>
        /// Mutates the passed tank and returns the provider's informations so the caller can reuse
        /// their Operations.
        /// </summary>
        private async Task<WineTankInformations> DoUpdateTankInformations(WineTankInfo tank)
        {
            var infoProvider = new WineTankInformationsProvider(dal);
            var tankInfos = await infoProvider.GetInformationsAtDate(tank, null);

            var parameters = await ParametersHandler.GetInstance(dal.Tenant).WithNonValidVolumes();
            // When the parameter is set, Volume and Product come from all movements, including
            // non-valid ones; otherwise only valid movements count. Both pairs are still stored
            // below whatever the setting.
            if(parameters)
            {
                // Clamping turns a computed volume of -5 or 0 into 0.1, which the check below then
                // handles as an empty tank.
                tank.Volume = Math.Max(tankInfos.VolumeAllMovements, 0.1M);
                tank.Product = tankInfos.ProductAllMovements;
            }
            else
            {
                tank.Volume = Math.Max(tankInfos.VolumeValidMovements, 0.1M);
                tank.Product = tankInfos.ProductValidMovements;
            }

            tank.Site = await GetLocationSite(tank.Location);

            tank.VolumeValidMovements = Math.Max(tankInfos.VolumeValidMovements, 0.1M);
            tank.ProductValidMovements = tankInfos.ProductValidMovements;

            tank.VolumeAllMovements = Math.Max(tankInfos.VolumeAllMovements, 0.1M);
            tank.ProductAllMovements = tankInfos.ProductAllMovements;

            // An empty tank gets its flags cleared, is closed, and loses its recipient. In the
            // other branch, Stage, Recipient, ChaptalizationAnomaly and ViewAnomalies keep
            // whatever values the tank arrived with.
            if(tank.Volume <= 0.1M)
            {
                tank.ChaptalizationAnomaly = false;
                tank.OpenClose = OpenCloseState.Closed;
                tank.FirstInput = null;
                tank.LastInput = null;
                tank.Chaptalized = false;
                tank.Yeast = false;
                tank.MustAfterChaptalization = false;
                tank.Stage = null;
                tank.Recipient = null;
                tank.RecipientVolume = 0.1M;
                tank.NitrogenSupplementationDone = false;
                tank.ViewAnomalies = false;
            }
            else
            {
                tank.OpenClose = tankInfos.OpenCloseStatus;
                tank.FirstInput = tankInfos.FirstMustEntryInstant;
                tank.LastInput = tankInfos.LastMustEntryInstant;
                tank.Chaptalized = tankInfos.IsChaptalized;
                tank.Yeast = tankInfos.IsYeast;
                tank.MustAfterChaptalization = tankInfos.WithMustAfterChaptalization;
                tank.NitrogenSupplementationDone = tankInfos.WithNitrogenSupplement;
            }

            // Skipped when the empty branch has already set RecipientVolume to 0.1. Example: valid
            // volume 50, recipient volume 30 and a non-shipped volume of 70 give min(70, 50) = 50.
            // A non-shipped volume of 0 falls to 0.1 and drops the recipient.
            if (tank.VolumeValidMovements > 0.1M && tank.RecipientVolume > 0.1M)
                tank.RecipientVolume = await this.GetNonShippedVolume(tank);

            tank.RecipientVolume = Math.Min(tank.RecipientVolume, tank.VolumeValidMovements);
            if(tank.RecipientVolume <= 0.1M)
            {
                tank.RecipientVolume = 0.1M;
                tank.Recipient = null;
            }

            return tankInfos;
        }

        /// <summary>
        /// Returns the site code stored on the location row found by the tank's location code.
        /// </summary>
        private async Task<string> GetLocationSite(string locationCode)
        {
            var locationManager = ManagerFactory.GetManager<ILocationManager>();
            var location = await locationManager.GetByCode(dal.Dal, new LocationPk() { Code = locationCode }).GetObjectAsync();
            return location.CODSIT_SE;
        }

        /// <summary>
        /// Removes every operation row whose tank code matches; UpdateTankOperations later
        /// recreates them from the provider's list.
        /// </summary>
        private async Task DeleteTankOperations(WineTankInfo tank)
        {
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(Id.Cuverie.Data.Entities.Model.CuvopeFields.CODCUV_CU, tank.Code));

            var operationManager = ManagerFactory.GetManager<ITankOperationManager>();
            await operationManager.DeleteAllAsync(dal.Dal, findOptions);
        }

        /// <summary>
        /// Totals the removal requests for this tank whose product equals the valid-movement
        /// product and whose movement type is "E". The manager's result is cast to decimal.
        /// </summary>
        private async Task<decimal> GetNonShippedVolume(WineTankInfo tank)
        {
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(Id.Cuverie.Data.Entities.Model.PlandeFields.CODCUV_CU, tank.Code));
            findOptions.AddCriterion(Criteria.Equals(Id.Cuverie.Data.Entities.Model.PlandeFields.CODPRO_PR, tank.ProductValidMovements));
            findOptions.AddCriterion(Criteria.Equals(Id.Cuverie.Data.Entities.Model.PlandeFields.CPRTOP_MV, "E"));

            var removalManager = ManagerFactory.GetManager<IRemovalRequestManager>();
            var volume = await removalManager.GetVolume(dal.Dal, findOptions);

            return (decimal)volume;
        }

        private async Task UpdateTankOperations(WineTankInfo tank, IEnumerable<WineTankOperation> operations)
        {
            // With no operation list nothing is inserted, so the rows deleted at the start of
            // UpdateVolume stay deleted.
            if (operations is null)
                return;

            var eliminationComparer = new CuveopeComparer();

            // The comparer compares the stored string forms, so two operations whose dates format
            // to the same string and whose other fields match collapse into one row.
            ISet<cuvope> ops = new HashSet<cuvope>(eliminationComparer);
            foreach(var operation in operations)
            {
                var op = new cuvope()
                {
                    CODCUV_CU = tank.Code,
                    CODOPE_OP = operation.OperationCode,
                    VALIDE_ML = MappingTools.BoolToString(operation.Valid),
                    DATOPE_MO = MappingTools.ToDateString(operation.OperationDate)
                };

                ops.Add(op);
            }

            var manager = ManagerFactory.GetManager<ITankOperationManager>();
            await manager.CreateAllAsync(this.dal.Dal, ops.ToList());
        }

        /// <summary>
        /// Gives value equality over Operation, Valid and Instant. The hash is built from the same
        /// tuple, so equal instances hash alike.
        /// </summary>
        public class TankOperation
        {
            public string Operation { get; init; }

            public bool Valid { get; init; }

            public DateTime Instant { get; init; }

            public override int GetHashCode()
            {
                return (Operation, Valid, Instant).GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if(obj is TankOperation == false)
                    return false;

                var other = obj as TankOperation;
                if(!string.Equals(this.Operation, other.Operation)) return false;
                if(this.Valid != other.Valid) return false;
                if(this.Instant.Equals(other.Instant) == false) return false;

                return true;
            }
        }

        /// <summary>
        /// Treats two operation rows as equal when tank code, operation code, date string and valid
        /// string all match exactly. Two nulls are equal, and a null never equals a non-null row.
        /// </summary>
        private class CuveopeComparer : System.Collections.Generic.IEqualityComparer<cuvope>
        {
            public bool Equals(cuvope x, cuvope y)
            {
                if (x == null && y == null)
                    return true;

                if (x == null || y == null)
                    return false;

                return string.Equals(x.CODCUV_CU, y.CODCUV_CU)
                       && string.Equals(x.CODOPE_OP, y.CODOPE_OP)
                       && string.Equals(x.DATOPE_MO, y.DATOPE_MO)
                       && string.Equals(x.VALIDE_ML, y.VALIDE_ML);
            }

            public int GetHashCode(cuvope obj)
            {
                // Combines the same four fields as Equals, so equal rows always hash alike. A null
                // field contributes 0, and unchecked lets the multiply-add wrap instead of
                // throwing on overflow.
                unchecked
                {
                    int hash = 17;
                    hash = hash * 23 + (obj.CODCUV_CU?.GetHashCode() ?? 0);
                    hash = hash * 23 + (obj.CODOPE_OP?.GetHashCode() ?? 0);
                    hash = hash * 23 + (obj.DATOPE_MO?.GetHashCode() ?? 0);
                    hash = hash * 23 + (obj.VALIDE_ML?.GetHashCode() ?? 0);
                    return hash;
                }
            }
        }
    }
}
