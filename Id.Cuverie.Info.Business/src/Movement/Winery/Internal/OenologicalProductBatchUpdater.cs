/*
 * Records oenological product stock rows for the product additions of a winery movement.
 * UpdateBatches first checks that the oenological products stock module is enabled. It also checks
 * that the stock start parameter, when it is a DateTime, is not later than the planned instant;
 * only then does DoUpdate run. DoUpdate builds one mvtlot row per qualifying addition, filtering
 * products with CheckProduct, and stores all rows in a single CreateAllAsync call. Depending on
 * whether the movement is valid, quantities go into the real or the planned column.
 */
using Id.Common.Mapping;
using Id.Common.Tools;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Product;
using BriroDor.Base;
using Id.Service.Cache;
using Id.Service.Impl;
using Id.Security.Base;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Winery.Internal
{
    /// <summary>
    /// this class register oenological product batch update after a departure movement
    /// </summary>
    internal class OenologicalProductBatchUpdater
    {
        private readonly IDalCuverie dal;

        public OenologicalProductBatchUpdater(IDalCuverie dal)
        {
            this.dal = dal;
        }

        public async Task UpdateBatches(WineryMovementInfo movement)
        {
            var info = await ModulesManager.GetInstance(dal.Tenant);

            if (!info.Modules.OenologicalProductsStock)
            {
                return;
            }

            var oenoStart = await ParametersHandler.GetInstance(dal.Tenant).GetOenologicalProductStockStart();

            // A movement planned before the stock start date is ignored; a null or non-DateTime
            // parameter does not block the update.
            if (oenoStart != null && oenoStart is DateTime && ((DateTime)oenoStart) > movement.PlannedInstant)
            {
                return;
            }

            await DoUpdate(movement);
        }


        private async Task DoUpdate(WineryMovementInfo movement)
        {

            // Captured once so every row written in this call shares the same entry date and time.
            DateTime instant = DateTime.Now;

            var outputs = new List<Id.Cuverie.Data.Entities.Model.mvtlot>();

            IInfoCache<ProductKey, produit, ProductInfo> productCache = new InfoCache<ProductKey, produit, ProductInfo, IProductManager>(dal.Dal);

            // index counts every operation, skipped or not, so NUMOPE_MO keeps the operation's
            // position in the movement, while lineNr counts only rows built. Example: if
            // operations 1 and 2 are skipped and 3 qualifies, the row gets NUMOPE_MO "03" and
            // NUMLIG_ME "001".
            int index = 0;
            int lineNr = 0;

            foreach (var op in movement.Operations)
            {
                var operation = op.OperationObject;


                index++;

                if (operation.Type != OperationType.DryProductAddition
                    && operation.Type != OperationType.LiquidProductAddition)
                {
                    continue;
                }
                var ending = op.Source as ProductEndingInfo;

                // Additions that name a tank are left out; only those without a tank and with
                // oenological stock info produce rows.
                if (!string.IsNullOrEmpty(ending.Tank))
                {
                    continue;
                }

                var occupationInfo = ending.OenologicalStockInfo;

                if (occupationInfo == null)
                {
                    continue;
                }

                var product = await productCache.Get(new ProductKey { Code = ending.Product });


                if (!CheckProduct(product))
                {
                    continue;

                }
                lineNr++;

                var oenoBatch = new mvtlot
                {
                    NUMMVT_MV = movement.MovementNumber,
                    NUMOPE_MO = index.ToString("00"),
                    NUMLIG_ME = lineNr.ToString("000"),

                    CODSIT_SE = MappingTools.HandleString(occupationInfo.Site),
                    CODLIE_LI = MappingTools.HandleString(occupationInfo.Location),
                    CODPRO_PR = MappingTools.HandleString(ending.Product),
                    NUMLOT_PO = MappingTools.HandleString(ending.BatchNumber),
                    CODTIE_TI = MappingTools.HandleString(occupationInfo.Vendor),
                    TYPEES_ME = "S",
                    ORIGIN_ME = "MC",
                    CODUTI_UT = LoginValidation.GetCurrentUserCode(),
                    DATSAI_ME = MappingTools.ToDateString(instant),
                    HEUSAI_ME = MappingTools.ToTimeString(instant),

                };

                // Manually destocked products get both quantities set to 0, with no unit or
                // movement date written.
                if (product.ManualDestocking)
                {
                    oenoBatch.QTREEL_ME = 0;
                    oenoBatch.QTPREV_ME = 0;

                }
                else
                {
                    oenoBatch.UNITEP_ME = product.OenoProductData.Unit;

                    // A valid movement fills the real quantity at the movement instant; otherwise
                    // the planned quantity is filled at the planned instant. Quantity is scaled by
                    // the coefficient, so quantity 5 with coefficient 0.1 gives 0.5.
                    if (movement.Valid)
                    {
                        oenoBatch.QTREEL_ME = (double)(ending.Quantity * product.OenoProductData.Coefficient);
                        oenoBatch.DATMVT_ME = MappingTools.ToDateString(movement.MovementInstant);
                        oenoBatch.HEUMVT_ME = MappingTools.ToTimeString(movement.MovementInstant);

                    }
                    else
                    {
                        oenoBatch.QTPREV_ME = (double)(ending.Quantity * product.OenoProductData.Coefficient);
                        oenoBatch.DATMVT_ME = MappingTools.ToDateString(movement.PlannedInstant);
                        oenoBatch.HEUMVT_ME = MappingTools.ToTimeString(movement.PlannedInstant);
                    }
                }


                outputs.Add(oenoBatch);

            }

            // No manager call is made when no operation produced a row.
            if (outputs.Count > 0)
            {
                var manager = ManagerFactory.GetManager<IMovementOenologicalProductBatchManager>();
                await manager.CreateAllAsync(dal.Dal, outputs);
            }

        }

        /// <summary>
        /// Accepts only products of type PL or PS that are either not made, with batch input and
        /// without manual destocking, or made without batch input. A made product without batch
        /// input passes even when manually destocked, and then gets zero quantities in DoUpdate.
        /// </summary>
        private bool CheckProduct(ProductInfo product)
        {
            if (!product.Type.Equals("PL") && !product.Type.Equals("PS"))
            {
                return false;
            }

            if (!product.Made && product.BatchInput && !product.ManualDestocking)
            {
                return true;
            }

            if (product.Made && !product.BatchInput)
            {
                return true;
            }

            return false;
        }
    }
}
