/*
 * Creates batch movement records for the oenological products added in an input/output movement.
 * UpdateBatches writes nothing when the oenological product stock module is off, or when the stock
 * start parameter is later than the movement's planned instant. Otherwise DoUpdate maps the
 * movement to data form and flattens the product additions of every operation into one list. It
 * keeps only the additions whose product passes CheckProduct and builds one record for each,
 * holding either a real or a planned quantity. All records are then saved in one call.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Mapping;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.Cache;
using Id.Security.Base;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Internal;

internal class IoOenologicalProductBatchUpdater
{
    private readonly IDalCuverie dal;


    public IoOenologicalProductBatchUpdater(IDalCuverie dal)
    {
        this.dal = dal;
    }


    /// <summary>
    /// If the start parameter or the planned instant is missing, the date gate is skipped and the
    /// update goes ahead.
    /// </summary>
    public async Task UpdateBatches(IoMovementInfo movement)
    {
        var modules = await ModulesManager.GetInstance(dal.Tenant);
        if (!modules.Modules.OenologicalProductsStock)
        {
            return;
        }

        var parameterStart = await ParametersHandler.GetInstance(dal.Tenant).GetOenologicalProductStockStart();
        if (parameterStart.HasValue && movement.PlannedInstant.HasValue && parameterStart.Value > movement.PlannedInstant.Value)
        {
            return;
        }

        await DoUpdate(movement);
    }


    private async Task DoUpdate(IoMovementInfo movement)
    {
        // The clock is read once, so every record built in this call gets the same entry date and
        // time.
        var instant = DateTime.Now;
        IList<Data.Entities.Model.mvtlot> result = new List<Data.Entities.Model.mvtlot>();
        var productCache = new InfoCache<ProductKey, Data.Entities.Model.produit, Model.Product.ProductInfo, IProductManager>(dal.Dal);

        // index counts every addition, including rejected ones, while lineNr counts only the kept
        // ones. For example, if addition one is rejected and addition two is kept, the kept record
        // gets operation "02" and line "001".
        int index = 0;
        int lineNr = 0;

        var mvts = MapperFacade.Map<IoMovementInfo, MovementData>(movement, new DalMappingContext(dal.Dal));
        var oenoProductAddings = mvts.Operations.SelectMany(x => x.OenologicalProductAddings).ToList();
        foreach (var productAdding in oenoProductAddings)
        {
            index++;
            // The cache lets additions that share a product code reuse the product loaded the
            // first time.
            var product = await productCache.Get(new ProductKey { Code = productAdding.PROORI_OA });
            if (CheckProduct(product))
            {
                lineNr++;
                var mvtLot = new Data.Entities.Model.mvtlot
                {
                    NUMMVT_MV = movement.MovementNumber,
                    NUMOPE_MO = index.ToString("00"),
                    NUMLIG_ME = lineNr.ToString("000"),
                    CODSIT_SE = productAdding.SITORI_OA.HandleString(),
                    CODLIE_LI = productAdding.LIEORI_OA.HandleString(),
                    CODPRO_PR = productAdding.PROORI_OA.HandleString(),
                    NUMLOT_PO = productAdding.NUMLOT_OA.HandleString(),
                    CODTIE_TI = productAdding.TIEORI_OA.HandleString(),
                    TYPEES_ME = "S",
                    ORIGIN_ME = "MC",
                    CODUTI_UT = Id.Security.Base.LoginValidation.GetCurrentUserCode(),
                    DATSAI_ME = MappingTools.ToDateString(instant),
                    HEUSAI_ME = MappingTools.ToTimeString(instant)
                };

                // CheckProduct lets a manual-destocking product through only when it is made and
                // has no batch input. Such records get zero quantities and no unit or movement
                // date.
                if (product.ManualDestocking)
                {
                    mvtLot.QTREEL_ME = 0;
                    mvtLot.QTPREV_ME = 0;
                }
                else
                {
                    mvtLot.UNITEP_ME = product.OenoProductData.Unit;
                    // A valid movement fills the real quantity at the movement instant, and any
                    // other fills the planned quantity at the planned instant. For example, a
                    // quantity of 2 with a coefficient of 1.5 gives 3.
                    if (movement.Valid)
                    {
                        mvtLot.QTREEL_ME = productAdding.QTEORI_OA * (double)product.OenoProductData.Coefficient;
                        mvtLot.DATMVT_ME = MappingTools.ToDateString(movement.MovementInstant);
                        mvtLot.HEUMVT_ME = MappingTools.ToTimeString(movement.MovementInstant);
                    }
                    else
                    {
                        mvtLot.QTPREV_ME = productAdding.QTEORI_OA * (double)product.OenoProductData.Coefficient;
                        mvtLot.DATMVT_ME = movement.PlannedInstant.ToDateString();
                        mvtLot.HEUMVT_ME = movement.PlannedInstant.ToTimeString();
                    }
                }

                result.Add(mvtLot);
            }
        }

        // The manager is not called when no addition passed the filter.
        if (result.Count > 0)
        {
            var manager = ManagerFactory.GetManager<IMovementOenologicalProductBatchManager>();
            await manager.CreateAllAsync(dal.Dal, result);

        }
    }
    /// <summary>
    /// Only types "PL" and "PS" qualify. Of those, a product passes if it is not made, takes batch
    /// input and is not destocked manually, or if it is made and takes no batch input.
    /// </summary>
    private bool CheckProduct(Model.Product.ProductInfo product)
    {
        if (!product.Type.Equals("PL") && !product.Type.Equals("PS")) return false;
        if (!product.Made && product.BatchInput && !product.ManualDestocking) return true;
        if (product.Made && !product.BatchInput) return true;

        return false;
    }
}
