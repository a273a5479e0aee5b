/*
 * Writes barrel event records for a winery movement, but only when the barrels mode parameter is
 * 2. UpdateBarrels walks the movement's on-tank operations that are flagged for barrel copy and
 * loads each source tank. For tanks whose CUVFUT_CU flag is true, it asks
 * BarrelsBatchCompositionProvider for that tank's batch composition at the movement instant.
 * CreateBatches turns that composition into evenfut rows and stores them in one call per tank.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Barrel;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Barrel;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Barrel;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using BriroDor.Base;
using BriroDor.Datatype.Date;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Winery.Internal
{
    /// <summary>
    /// this class register barrels batch update after a departure movement
    /// </summary>
    internal class BarrelsBatchUpdater
    {
        /// <summary>
        /// Supplies the tenant for the parameter lookup, and the data handle used by the tank
        /// manager, the composition provider and the event manager.
        /// </summary>
        private IDalCuverie dal;
        public BarrelsBatchUpdater(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task UpdateBarrels(WineryMovementInfo movement) 
        {
            var handler = ParametersHandler.GetInstance(dal.Tenant);
            var barrelsMode = await handler.GetBarrelsMode();

            // Any mode other than 2 returns before any manager or provider is created.
            if (barrelsMode != 2)
            {
                return;

            }

            var tankManager = ManagerFactory.GetManager<ITankManager>();
            var compositionProvider = new BarrelsBatchCompositionProvider(dal);

            foreach (var operation in movement.Operations)
            {
                var op = operation.OperationObject;

                if (op.Type != OperationType.OnTank)
                {
                    continue;
                }

                if (!op.BarrelCopy)
                {
                    continue;
                }

                // The source of a barrel-copy operation is read as a multiple-tank ending without
                // volume, and each listed tank code is handled on its own.
                var ending = operation.Source as MultipleTanksWithoutVolumeEndingInfo;

                foreach (var tankEnding in ending.Tanks)
                {
                    var tank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = tankEnding.Tank }).GetObjectAsync();

                    // Tanks whose CUVFUT_CU column does not convert to true produce no events.
                    if (!MappingTools.StringToBool(tank.CUVFUT_CU))
                    {
                        continue;
                    }
                    // calcule la composition en lot de cette cuve
                    var batches = await compositionProvider.GetComposition(tankEnding.Tank, movement.MovementInstant);

                    // Events are stored per tank, so one movement can lead to several
                    // CreateAllAsync calls.
                    await CreateBatches(movement, operation, batches);
                }
            }
        }


        /// <summary>
        /// creates a barrel batch event
        /// </summary>
        /// <param name="movement">parent movement</param>
        /// <param name="operation">parent operation</param>
        /// <param name="batches"></param>
        /// <returns></returns>
        private async Task CreateBatches(WineryMovementInfo movement, WineryMovementOperationInfo operation, ICollection<BarrelBatch> batches)
        {
            // A null or empty composition writes nothing and makes no manager call.
            if (batches == null || batches?.Count == 0)
            {
                return;
            }

            var manager = ManagerFactory.GetManager<IBarrelEventManager>();
            IList<evenfut> events = new List<evenfut>();

            foreach (var batch in batches)
            {
                // Builds one row per batch. Batch number and wine tank come from the composition
                // and the event code from the operation. Date and time both come from the movement
                // instant, not the current clock.
                events.Add(new evenfut
                {
                    NUMFUT_LF = batch.BatchNumber,
                    TYPEVE_EF = "E",
                    CODEVE_EF = operation.Operation,
                    DATEVE_EF = MappingTools.ToDateString(movement.MovementInstant),
                    HEUEVE_EF = MappingTools.ToTimeString(movement.MovementInstant),
                    NUMMVT_MV = movement.MovementNumber,
                    CODCUV_CU = batch.WineTank,
                });

            }

            await manager.CreateAllAsync(dal.Dal, events);
        }
    }
}
