/*
 * Computes stock quantities of an oenological product for one site, location, vendor, product and
 * batch at a given instant. It first finds the latest valid inventory strictly before that
 * instant. It then sums input ("E") and output ("S") movement quantities after that inventory, up
 * to and including the instant. The totals are combined into a StockQuantities. Callers can
 * exclude given movement numbers from the sums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Oenology.Stock;

public class StockHelper
{
    private readonly IDalCuverie dal;

    public StockHelper(IDalCuverie dal) { this.dal = dal; }

    /// <summary>
    /// Calcule la quantité disponible d'un produit à un instant donné
    /// </summary>
    /// <param name="criteria">Les critères de recherche</param>
    /// <param name="instant">L'instant de comptage</param>
    /// <returns>La quantité disponible</returns>
    public async Task<StockQuantities> GetAvailableQuantity(StockSearchCriteria criteria, DateTime instant, IList<string>? excludedMovements = null)
    {
        // If no inventory matches, the default one (quantity 0, DateTime.MinValue) makes all
        // earlier movements count.
        var lastInventory = await GetLastInvetory(criteria, instant);

        var input = await GetQuantity(criteria, lastInventory.Instant, instant, excludedMovements, "E");
        var output = await GetQuantity(criteria, lastInventory.Instant, instant, excludedMovements, "S");

        // Example: inventory 100, inputs 30, outputs 20, edited outputs 5 gives Input 130, Output
        // 20, Available 105 and InStock 110. Only Available subtracts the edited quantity.
        return new StockQuantities
        {
            Input = lastInventory.Quantity + input.quantity,
            Output = output.quantity,
            Available = lastInventory.Quantity + input.quantity - output.quantity - output.editedQuantity,
            InStock = lastInventory.Quantity + input.quantity - output.quantity
        };
    }

    /// <summary>
    /// Filters valid inventories on the five criteria and takes the first row ordered by inventory
    /// date then time.
    /// </summary>
    private async Task<InventoryInformations> GetLastInvetory(StockSearchCriteria criteria, DateTime instant)
    {
        var opt = new FindOptions();
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.CODSIT_SE, criteria.Site));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.CODLIE_LI, criteria.Location));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.CODTIE_TI, criteria.Vendor));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.CODPRO_PR, criteria.Product));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.NUMLOT_PO, criteria.BatchNumber));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.VALIDE_IV, MappingTools.BoolToString(true)));
        // Date and time are stored separately, so "before instant" is written as an earlier date,
        // or the same date with an earlier time. An inventory at exactly the instant is excluded.
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Or(Id.Common.Query.Criteria.Criteria.Less(InvstkpoFields.DATINV_IV, MappingTools.ToDateString(instant)), Id.Common.Query.Criteria.Criteria.And(Id.Common.Query.Criteria.Criteria.Equals(InvstkpoFields.DATINV_IV, MappingTools.ToDateString(instant)), Id.Common.Query.Criteria.Criteria.Less(InvstkpoFields.HEUINV_IV, MappingTools.ToTimeString(instant)))));
        opt.AddToOrderBy(new Id.Common.Query.Sort.SortInstruction(InvstkpoFields.DATINV_IV, true), new Id.Common.Query.Sort.SortInstruction(InvstkpoFields.HEUINV_IV, true));
        var inventory = await ManagerFactory.GetManager<IOenologicalProductInventoryManager>()
            .GetQuery(dal.Dal, opt).FirstOrDefaultAsync();

        // The stored date and time are merged back into one DateTime, which becomes the lower
        // bound of the movement window.
        return inventory != null
            ? new InventoryInformations()
                { Quantity = (decimal)inventory.QTINVE_IV, Instant = MappingTools.MakeDateTime(inventory.DATINV_IV, inventory.HEUINV_IV)!.Value }
            : InventoryInformations.Default;
    }

    /// <summary>
    /// Sums one movement direction over the window from fromInstant to toInstant. The lower bound
    /// is exclusive and the upper bound inclusive. Example: with an inventory at 10:00, a movement
    /// at 10:00 is skipped, already counted in the inventory, while one exactly at toInstant is
    /// counted.
    /// </summary>
    private async Task<(decimal quantity, decimal editedQuantity)> GetQuantity(StockSearchCriteria criteria, DateTime fromInstant, DateTime toInstant, IList<string>? excludedMovements, string ioType)
    {
        var opt = new FindOptions();
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.CODSIT_SE, criteria.Site));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.CODLIE_LI, criteria.Location));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.CODTIE_TI, criteria.Vendor));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.CODPRO_PR, criteria.Product));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.NUMLOT_PO, criteria.BatchNumber));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.TYPEES_ME, ioType));
        // The exclusion filter is added only for a non-empty list; null or empty excludes nothing.
        if (excludedMovements is { Count: > 0 })
        {
            opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Not(Id.Common.Query.Criteria.Criteria.In(MvtlotFields.NUMMVT_MV, excludedMovements)));
        }

        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Or(Id.Common.Query.Criteria.Criteria.Greater(MvtlotFields.DATMVT_ME, MappingTools.ToDateString(fromInstant)), Id.Common.Query.Criteria.Criteria.And(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.DATMVT_ME, MappingTools.ToDateString(fromInstant)), Id.Common.Query.Criteria.Criteria.Greater(MvtlotFields.HEUMVT_ME, MappingTools.ToTimeString(fromInstant)))));
        opt.AddCriterion(Id.Common.Query.Criteria.Criteria.Or(Id.Common.Query.Criteria.Criteria.Less(MvtlotFields.DATMVT_ME, MappingTools.ToDateString(toInstant)), Id.Common.Query.Criteria.Criteria.And(Id.Common.Query.Criteria.Criteria.Equals(MvtlotFields.DATMVT_ME, MappingTools.ToDateString(toInstant)), Id.Common.Query.Criteria.Criteria.LessOrEquals(MvtlotFields.HEUMVT_ME, MappingTools.ToTimeString(toInstant)))));

        // Returns the summed quantity and edited quantity as a pair, as the batch movement manager
        // computes them for these filters.
        return await ManagerFactory.GetManager<IMovementOenologicalProductBatchManager>().GetQuantities(dal.Dal, opt);
    }
}

/// <summary>
/// Quantity and moment of the inventory used as the starting point of the stock count.
/// </summary>
internal class InventoryInformations
{
    public decimal Quantity { get; set; }
    public DateTime Instant { get; set; }

    /// <summary>
    /// Shared fallback used when no inventory exists: zero stock from the earliest possible date.
    /// </summary>
    public static InventoryInformations Default { get; } = new() { Quantity = 0, Instant = DateTime.MinValue };
}
