/*
 * Composes a query that totals the net weight of ventilation weighings per claim grouping,
 * optionally narrowed to the given surfaces. Each ventilation is matched to its grapes batch, then
 * to the product that was weighed and the product of the batch, and finally left-joined twice to
 * claim duties. The rows are grouped by third party, surface, both products, appellation and the
 * matched duty record numbers, and each group's net weights are summed.
 */
using System.Linq;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Duty;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.Products;
using BriroDor.Base;

namespace CalreRex.Info.Business.Harvest.Weighing
{
public partial class HarvestRightsDeliveriesUpdater
{
  /// <summary>
  /// Gets the weighted quantity of existing ventilation weightings, grouped by claim.
  /// </summary>
  /// <param name="filters">The filters <see cref="Filters"/>.</param>
  private IQuery<VentilationWeightClaimGrouping> GetClaimQuery(HarvestRightsDeliveriesUpdater.Filters filters)
  {
    IClaimDutiesManager claimDutyManager = ManagerFactory.GetManager<IClaimDutiesManager>();
    IWeighingVentilationManager wvManager = ManagerFactory.GetManager<IWeighingVentilationManager>();
    IGrapesBatchManager batchesManager = ManagerFactory.GetManager<IGrapesBatchManager>();
    IProductManager productManager = ManagerFactory.GetManager<IProductManager>();

    // When filters is null, the null-conditional passes null surface identifiers to
    // GetVentilationCriteria.
    var criteriaV = GetVentilationCriteria(filters?.SurfaceIdentifiers);
    var ventilations = wvManager.GetQuery(dal.Dal, criteriaV);
    var batches = batchesManager.GetQuery(dal.Dal);

    // Inner join: a ventilation with no batch of the same year, center and batch number is dropped
    // from the result.
    var ventilationAndBatches = ventilations.Join(batches,
      v => new { v.ANNEEV_XX, Center = v.CNTPES_XX, Batch = v.LOTPES_BP },
      b => new { b.ANNEEV_XX, Center = b.CODCEN_CN, Batch = b.NUMLOT_LO },
      (v, b) => new { Ventilation = v, Batch = b });

    var productsQuery = productManager.GetQuery(dal.Dal);

    var query = ventilationAndBatches.Join(productsQuery,
        v => v.Ventilation.CODDEN_DM,
        wp => wp.CODDEN_DM,
        (v, wp) => new { v.Ventilation, v.Batch, WeighedProduct = wp });

    // The product table is joined a second time, on the batch's product code, so each row carries
    // both the weighed product and the batch product.
    var productsQuery2 = productManager.GetQuery(dal.Dal);

    var query2 = query.Join(productsQuery2,
      x => x.Batch.CODDEN_DM,
      bp => bp.CODDEN_DM,
      (x, bp) => new { x.Ventilation, x.Batch, x.WeighedProduct, BatchProduct = bp });

    var reveDutiesQuery = claimDutyManager.GetQuery(dal.Dal);

    // Left join: rows with no duty whose surface and batch products match the weighed and batch
    // products keep a null ClaimedDuty.
    var query3 = query2.LeftJoin(reveDutiesQuery,
      x => new
      {
        x.Ventilation.ANNEEV_XX,
        Third = x.Ventilation.CODTIE_TI,
        x.Ventilation.IDENTP_SU,
        WeighedProduct = x.WeighedProduct.CODDEN_DM,
        ClaimedProduct = x.BatchProduct.CODDEN_DM,
        x.Ventilation.CODAPP_AP
      },
      d => new
      {
        d.ANNEEV_XX,
        Third = d.LIVREU_XX,
        d.IDENTP_SU,
        WeighedProduct = d.PROSRF_DR,
        ClaimedProduct = d.PROLOT_DR,
        d.CODAPP_AP
      },
      (x, d) => new
      {
        x.Ventilation,
        x.Batch,
        x.WeighedProduct,
        x.BatchProduct,
        ClaimedDuty = d
      });

    var otherDutiesQuery = claimDutyManager.GetQuery(dal.Dal);

    // This key uses the weighed product for both slots, so it finds a duty whose surface and batch
    // products are both the weighed product.
    var query3b = query3.LeftJoin(otherDutiesQuery,
      x => new
      {
        x.Ventilation.ANNEEV_XX,
        Third = x.Ventilation.CODTIE_TI,
        x.Ventilation.IDENTP_SU,
        WeighedProduct = x.WeighedProduct.CODDEN_DM,
        ClaimedProduct = x.WeighedProduct.CODDEN_DM,
        x.Ventilation.CODAPP_AP
      },
      d => new
      {
        d.ANNEEV_XX,
        Third = d.LIVREU_XX,
        d.IDENTP_SU,
        WeighedProduct = d.PROSRF_DR,
        ClaimedProduct = d.PROLOT_DR,
        d.CODAPP_AP
      },
      (x, d) => new
      {
        x.Ventilation,
        x.Batch,
        x.WeighedProduct,
        x.BatchProduct,
        x.ClaimedDuty,
        OtherClaim = d
      });

    // The nullable casts give rows without a matching duty a null record number in the key; a
    // ventilation matched by two duty records falls into two groups.
    var query4 = query3b.GroupBy(x =>
      new VentilationClaimGrouping(
        x.Ventilation.CODTIE_TI,
        x.Ventilation.IDENTP_SU,
        x.WeighedProduct.CODDEN_DM,
        x.WeighedProduct.REVEND_DM,
        x.BatchProduct.CODDEN_DM,
        x.BatchProduct.REVEND_DM,
        x.Ventilation.CODAPP_AP,
        (uint?)x.ClaimedDuty.NUMENR_XX,
        (uint?)x.OtherClaim.NUMENR_XX));

    // Net weights are summed per key, e.g. ventilations of 1200 and 800 sharing a key give 2000.
    return query4.Select(x => new VentilationWeightClaimGrouping(
      x.Key,
      x.Sum(x => x.Ventilation.PDSNET_BP)));
  }
}
}
