/*
 * Declares the stock type, breakdown flags and ordering enums used for stock computations.
 */
using System;

namespace CalreRex.Data.Entities.Manager.Stocks;

public enum StockType
{
    Physical,
    Duty
}

[Flags]
public enum StockBreak
{
    Deposit = 1 << 0,
    Harvester = 1 << 1,
    Location = 1 << 2,
    Article = 1 << 3,
    Batch = 1 << 4,
    Year = 1 << 5,
    /// <summary>
    /// -1 has every bit set, so All includes all six flags: All &amp; Year is nonzero.
    /// </summary>
    All = -1
}

public enum StockOrder
{
    /// <summary>
    /// Explicit values 0 to 2 keep each ordering's number fixed.
    /// </summary>
    DepotLivreurArticleAnneeLot = 0,
    DepotArticleAnneeLotLivreur = 1,
    DepotArticleLotAnneeLivreur = 2
}
