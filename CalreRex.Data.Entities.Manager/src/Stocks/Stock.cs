using Id.Common.Extensions;
using Id.Common.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using System;
using System.Collections.Generic;

namespace CalreRex.Data.Entities.Manager.Stocks;

public class StockFilters
{
    /// <summary>
    /// Code company name. No default value.
    /// </summary>
    public string Company { get; set; }

    /// <summary>
    /// Type of filtered stock: real, planned, rights, or traces.
    /// </summary>
    public StockType Type { get; set; }

    /// <summary>
    /// Code of stock deposit. No default value.
    /// </summary>
    public string Deposit { get; set; }

    /// <summary>
    /// Code of stock location in deposit. No default value.
    /// </summary>
    public IList<string> Locations { get; set; }

    /// <summary>
    /// Codes of stock harvesters. No default value.
    /// </summary>
    public IList<string> Harvesters { get; set; }
    
    /// <summary>
    /// Codes of stock excluded harvesters. No default value.
    /// </summary>
    public IList<string> ExcludedHarvesters { get; set; }

    /// <summary>
    /// Codes of stock articles. No default value.
    /// </summary>
    public IList<string> Articles { get; set; }

    /// <summary>
    /// Minimum year of stock article (included). No default values.
    /// </summary>
    public string MinimumYear { get; set; }

    /// <summary>
    /// Maximum year of stock article (included). No default values.
    /// </summary>
    public string MaximumYear { get; set; }

    /// <summary>
    /// Numbers of stock articles. No default value.
    /// </summary>
    public IList<string> Batches { get; set; }

    /// <summary>
    /// Start period date for movements.
    /// </summary>
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// End period date for movements.
    /// </summary>
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// Mouvement pièces à ignorer.
    /// </summary>
    public IList<string> IgnoredPieces { get; set; }
}

/// <summary>
/// Breaks defaults to every break level, so callers only set it to group more coarsely.
/// </summary>
public class StockOptions
{
    public StockBreak Breaks { get; set; } = StockBreak.All;

    public StockFilters Filters { get; set; }

    public StockOrder Order { get; set; }
}


/// <summary>
/// Inputs and outputs are kept apart so each balance is computed as input minus output.
/// </summary>
public class StockQuantity
{
    public decimal InputQuantity { get; set; }
    public decimal OutputQuantity { get; set; }

}

/// <summary>
/// One stock row per type, deposit, location, harvester, year, batch and article; the quantity
/// getters derive balances from it.
/// </summary>
public class StockState
{
    /// <summary>
    /// Data Type of stock row.
    /// </summary>
    public required StockType Type { get; init; }

    /// <summary>
    /// Code of stock deposit.
    /// </summary>
    public required string Deposit { get; init; }

    /// <summary>
    /// Code of stock location in deposit.
    /// </summary>
    public required string Location { get; init; }

    /// <summary>
    /// Code of stock harvester.
    /// </summary>
    public required string Harvester { get; init; }

    /// <summary>
    /// Code of stock article year.
    /// </summary>
    public required string Year { get; init; }

    /// <summary>
    /// Code of stock article batch.
    /// </summary>
    public required string Batch { get; init; }

    /// <summary>
    /// Code of stock article.
    /// </summary>
    public required string Article { get; init; }

    public required StockArticleData ArticleInformations { get; init; }

    /// <summary>
    /// Initialisation not in Mouvement, but in Lot or Emplacement
    /// </summary>
    public required decimal InitialQuantity { get; set; }

    public required StockQuantity RealQuantity { get; init; }
    public required StockQuantity PlannedQuantity { get; init; }
    public required StockQuantity Warrants { get; init; }

    public string Unit { get; set; }

    public IList<string> IdtsMovements { get; set; }

    /// <summary>
    /// Real stock is the initial quantity plus real inputs minus real outputs, for example 100 + 40
    /// - 25 = 115; with no real movements it is the initial quantity alone.
    /// </summary>
    public decimal GetRealQuantity()
    {
        var quantity = InitialQuantity;
        if(RealQuantity is not null)
        {
            quantity += RealQuantity.InputQuantity;
            quantity -= RealQuantity.OutputQuantity;
        }
        return quantity;
    }

    /// <summary>
    /// Available stock adds planned movements to real stock, then removes warrants, for example 115
    /// + 10 - 5 - 20 = 100; the result can go negative.
    /// </summary>
    public decimal GetAvailableQuantity()
    {
        var quantity = GetRealQuantity();
        if(PlannedQuantity is not null)
        {
            quantity += PlannedQuantity.InputQuantity;
            quantity -= PlannedQuantity.OutputQuantity;
        }
        // Warrants are held back from what can still be used, so they reduce availability.
        quantity -= GetWarrantedQuantity();
        return quantity;
    }

    /// <summary>
    /// Returns zero when Warrants is null, so rows without warrants never lower availability.
    /// </summary>
    public decimal GetWarrantedQuantity()
    {
        var quantity = decimal.Zero;
        if(Warrants is not null)
        {
            quantity += Warrants.InputQuantity;
            quantity -= Warrants.OutputQuantity;
        }
        return quantity;
    }
}

public class StockArticleData
{
    public string Code { get; init; }

    public string Label { get; init; }

    public string Family { get; init; }

    public string FamilyLabel { get; init; }

    public string Stage { get; init; }

    public string StageLabel { get; init; }

    public string Nature { get; init; }
}
