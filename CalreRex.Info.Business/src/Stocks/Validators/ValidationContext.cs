/*
 * Carries the data every stock command validator shares: the command being checked, optionally its
 * previous state, and the company, stock parameters, model, third and articles loaded for it.
 */
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Stocks.Command;
using CalreRex.Data.Entities.Manager.Articles;

namespace CalreRex.Info.Business.Stocks.Validators;

internal class ValidationContext
{
    public required StockCommandInfo Command { get; init; }

    public StockCommandInfo Previous { get; init; }

    public required psociet Company { get; init; }

    public required psocstk CompanyStockParams { get; init; }

    public required ModelData Model { get; init; }

    public required ptiersp Third { get; init; }

    /// <summary>
    /// Unlike the other members, Parameters is not required and may be assigned after construction.
    /// </summary>
    public StockParameters Parameters { get; set; }

    public required IDictionary<string, ArticleData> Articles { get; init; }

    public class StockParameters
    {
        public required string Eq1Unit { get; init; }

        public required string HlUnit { get; init; }

        public required string LiterUnit { get; init; }
    }
}
