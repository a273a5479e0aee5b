/*
 * Records oenological product batch lines for a transfer movement's product additions.
 * UpdateBatches first checks that the oenological products stock module is on and that the
 * movement is not planned before the stock start, then hands off to DoUpdate. DoUpdate maps the
 * movement into MovementData, flattens every operation's additions into one list, looks each
 * product up through a cache and keeps only those that CheckProduct accepts. Each kept addition
 * becomes one mvtlot, and the whole set is created in a single call at the end.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Transfer;
using Id.Cuverie.Model.Product;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Security.Base;
using Id.Service.Cache;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Transfer.Internal
{
    /// <summary>
    /// Class TransferOenologicalProductBatchUpdater
    /// </summary>
    internal class TransferOenologicalProductBatchUpdater
    {

        /// <summary>
        /// The dall used to access data.
        /// </summary>
        private readonly IDalCuverie dal;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferOenologicalProductBatchUpdater"/> class.
        /// </summary>
        /// <param name="dal">The dall used to access data.</param>
        public TransferOenologicalProductBatchUpdater(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Updates the batches.
        /// </summary>
        /// <param name="movement">The movement.</param>
        public async Task UpdateBatches(TransferMovementInfo movement)
        {
            // Module settings are resolved per tenant, so the same updater behaves differently for
            // each tenant of the data access object.
            var modules = await ModulesManager.GetInstance(dal.Tenant);
            if (!modules.Modules.OenologicalProductsStock) return;

            // A null stock start means there is no cutoff, so every movement goes on to DoUpdate.
            DateTime? stockStart = await ParametersHandler.GetInstance(dal.Tenant).GetOenologicalProductStockStart();
            if (stockStart != null)
            {
                // Movements planned before the stock start date create no batches.
                if (stockStart > movement.PlannedInstant) return;
            }
            await DoUpdate(movement);
        }

        /// <summary>
        /// Updates batches.
        /// </summary>
        /// <param name="movement">The movement.</param>
        private async Task DoUpdate(TransferMovementInfo movement)
        {
            // Current moment
            var instant = DateTime.Now;

            // Get a product cache
            IInfoCache<ProductKey, produit, ProductInfo> productCache = new InfoCache<ProductKey, produit, ProductInfo, IProductManager>(dal.Dal);

            // Next operation number
            int index = 0;

            // Next line number
            int lineNr = 0;

            // Get all the product additings we've made
            var allProduceAddings = MapperFacade.Map<TransferMovementInfo, MovementData>(movement,
                new DalMappingContext(dal.Dal)).Operations.SelectMany(x => x.OenologicalProductAddings).ToList();

            // Create all batch lines
            IList<mvtlot> result = new List<mvtlot>();
            // The additions come from all operations in one flat list, so the numbering below runs
            // across the whole movement rather than restarting for each operation.
            foreach (mvtpoa productAdding in allProduceAddings)
            {
                // The operation number counts every addition, including rejected ones, while the
                // line number counts only kept ones: with additions A kept, B rejected and C kept,
                // A gets "01"/"001" and C gets "03"/"002".
                index++;

                // Get the product
                var product = await productCache.Get(new ProductKey() { Code = productAdding.PROORI_OA });

                // The product from the cache is used without a null check, so every addition's
                // product code is expected to resolve.
                if (CheckProduct(product))
                {

                    // Create new batch
                    mvtlot batch = new mvtlot()
                    {
                        NUMMVT_MV = movement.MovementNumber,
                        NUMOPE_MO = index.ToString("00"),
                        NUMLIG_ME = (++lineNr).ToString("000"),
                        CODSIT_SE = MappingTools.HandleString(productAdding.SITORI_OA),
                        CODLIE_LI = MappingTools.HandleString(productAdding.LIEORI_OA),
                        CODPRO_PR = MappingTools.HandleString(productAdding.PROORI_OA),
                        NUMLOT_PO = MappingTools.HandleString(productAdding.NUMLOT_OA),
                        CODTIE_TI = MappingTools.HandleString(productAdding.TIEORI_OA),
                        TYPEES_ME = "S",
                        ORIGIN_ME = "MC",
                        CODUTI_UT = LoginValidation.GetCurrentUserCode(),
                        DATSAI_ME = MappingTools.ToDateString(instant),
                        HEUSAI_ME = MappingTools.ToTimeString(instant),
                    };

                    // Get quantities
                    if (product.ManualDestocking)
                    {
                        // Only a made product without batch input can reach this branch with
                        // manual destocking, and it is stored with zero quantities and no unit or
                        // movement date.
                        batch.QTREEL_ME = 0;
                        batch.QTPREV_ME = 0;
                    }
                    else
                    {
                        batch.UNITEP_ME = product.OenoProductData.Unit;
                        // A valid movement fills the real quantity and the actual instant, while
                        // an unvalidated one fills the planned quantity and the planned instant.
                        if (movement.Valid)
                        {
                            // The added quantity is converted by the product coefficient, for
                            // example 2 added with a coefficient of 1.5 gives 3.
                            batch.QTREEL_ME = productAdding.QTEORI_OA * (double)product.OenoProductData.Coefficient;
                            batch.DATMVT_ME = MappingTools.ToDateString(movement.MovementInstant);
                            batch.HEUMVT_ME = MappingTools.ToTimeString(movement.MovementInstant);
                        }
                        else
                        {
                            batch.QTPREV_ME = productAdding.QTEORI_OA * (double)product.OenoProductData.Coefficient;
                            batch.DATMVT_ME = MappingTools.ToDateString(movement.PlannedInstant);
                            batch.HEUMVT_ME = MappingTools.ToTimeString(movement.PlannedInstant);
                        }
                    }

                    // Add the batch
                    result.Add(batch);
                }
            }
            // The manager is not called when no addition produced a batch.
            if (result.Count > 0)
            {
                await ManagerFactory.GetManager<IMovementOenologicalProductBatchManager>().CreateAllAsync(dal.Dal, result);
            }
        }

        /// <summary>
        /// Checks the product.
        /// </summary>
        /// <param name="product">The product.</param>
        private bool CheckProduct(ProductInfo product)
        {
            // Check type of product
            if (!product.Type.Equals("PL") && !product.Type.Equals("PS"))
            {
                // Products of any type other than "PL" or "PS" never produce a batch.
                return false;
            }

            // Run update if wine or synthetic product and batch input and not manual destocking
            if (!product.Made && product.BatchInput && !product.ManualDestocking) return true;

            // Run update if made product without batch input
            if (product.Made && !product.BatchInput) return true;

            // Every other combination is rejected, such as a purchased product without batch
            // input, or a purchased product with manual destocking.
            return false;
        }
    }
}
