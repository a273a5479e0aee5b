/*
 * Checks that a stock command leaves no stock negative, adding each shortfall to a
 * ValidationResult instead of throwing. CheckQuantities walks article lines, then duty article
 * lines, then component lines. For each line it builds stock filters from the shared
 * ValidationContext, asks the movement manager for the current state, sums it up and compares the
 * available quantity with the line's quantity. The model type's FCTSTK_TM code selects the stock
 * type and deposit queried and the sign applied to the quantity.
 */
using System.Linq;
using static CalreRex.Info.Business.Stocks.ArticleLinesExtensions;
using CalreRex.Data.Entities;
using BriroDor.Base;
using Id.Common.Validation;
using CalreRex.Info.Model.Stocks.Command;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Manager.Stocks.Command;
using Id.Common.Text;

namespace CalreRex.Info.Business.Stocks.Validators;

internal class StockCommandQuantityChecker
{
    private readonly IDalApports dal;
    private readonly ValidationContext context;
    /// <summary>
    /// Resolved once at construction and reused for every stock query.
    /// </summary>
    private readonly IMovementManager movementManager;

    public StockCommandQuantityChecker(IDalApports dal, ValidationContext context)
    {
        this.dal = dal;
        this.context = context;
        movementManager = ManagerFactory.GetManager<IMovementManager>();
    }

    /// <summary>
    /// A shortfall only adds a failure, so all three passes run and one call reports every
    /// shortfall found.
    /// </summary>
    internal async Task CheckQuantities(ValidationResult result)
    {
        await CheckArticleLines(result);
        await CheckDutyArticleLines(result);
        await CheckComponentLines(result);
    }

    private async Task CheckArticleLines(ValidationResult result)
    {
        // Only lines with an article that is managed in stocks are checked; a null Quantity on
        // such a line makes Quantity.Value throw.
        foreach (var articleLine in context.Command.Articles.Where(a => !string.IsNullOrEmpty(a.Article) && a.IsManagedInStocks(context)))
        {
            var stock = await GetArticleQuantity(articleLine);
            // For example, with FCTSTK_TM "CDR", 10 available and a quantity of 12, the sign is
            // reversed and 10 - 12 = -2 reports a shortfall; with "CDA" the same line gives 22.
            var newQuantity = ComputeNewQuantity(stock.Available, articleLine.Quantity.Value);
            if (newQuantity < 0)
            {
                result.AddFailure(new ValidationFailure($"La quantité en stock est insuffisante {GetArticleLineDescription(articleLine)}"));
            }

            // Types CAI and CVI also move the annex third's duty stock in the opposite direction,
            // because the quantity is negated before ComputeNewQuantity. For example, CVI with 5
            // available for the annex third and a quantity of 8 gives 5 - 8 = -3.
            if (context.Model.ModelType.FCTSTK_TM.IsOneOf("CAI", "CVI"))
            {
                stock = await GetArticleQuantityForAnnexThird(articleLine);
                newQuantity = ComputeNewQuantity(stock.Available, -articleLine.Quantity.Value);
                if (newQuantity < 0)
                {
                    result.AddFailure(new ValidationFailure($"La quantité en stock est insuffisante {GetArticleLineDescriptionAnnex(articleLine)}"));
                }
            }
        }
    }

    private async Task CheckDutyArticleLines(ValidationResult result)
    {
        // Duty lines from every article line are pooled and summed per article, batch and year, so
        // stock is checked once per combination. Two lines of 3 and 4 for the same key are checked
        // as 7.
        var dutyArticleLines =
            context.Command.Articles.Where(a => a.DutyArticles != null)
                .SelectMany(a => a.DutyArticles).Where(a => !string.IsNullOrEmpty(a.Article) && a.IsManagedInStocks(context))
                .GroupBy(a => new { a.Article, a.Batch, a.Year })
                .Select(a => new StockCommandDutyArticleInfo
                {
                    Article = a.Key.Article,
                    Batch = a.Key.Batch,
                    Year = a.Key.Year,
                    Quantity = a.Sum(x => x.Quantity)
                })
                .ToList();

        foreach (var dutyArticleLine in dutyArticleLines)
        {
            var stock = await GetDutyArticleQuantity(dutyArticleLine);
            var newQuantity = ComputeNewQuantity(stock.Available, dutyArticleLine.Quantity);
            if (newQuantity < 0)
            {
                result.AddFailure(new ValidationFailure($"La quantité en stock est insuffisante pour l'article de droit {GetDutyArticleLineDescription(dutyArticleLine)}"));
            }
        }
    }

    private async Task CheckComponentLines(ValidationResult result)
    {
        // Commands without a component list skip this pass.
        if (context.Command.Components == null)
        {
            return;
        }

        foreach (var componentLine in context.Command.Components.Where(c => !string.IsNullOrEmpty(c.Article) && c.IsManagedInStocks(context)))
        {
            var stock = await GetComponentQuantity(componentLine);
            // Unlike the other passes, the quantity is always subtracted whatever the model type:
            // 4 available and 6 requested gives -2 and a failure.
            var newQuantity = stock.Available - componentLine.Quantity.Value;
            if (newQuantity < 0)
            {
                result.AddFailure(new ValidationFailure($"La quantité en stock est insuffisante {GetComponentLineDescription(componentLine)}"));
            }
        }
    }

    private string GetArticleLineDescription(StockCommandArticleInfo articleLine)
    {
        var result = $"Article: {articleLine.Article}";
        if (!string.IsNullOrEmpty(articleLine.Location))
        {
            result += $", Emplacement: {articleLine.Location}";
        }

        if (!string.IsNullOrEmpty(articleLine.Batch))
        {
            result += $", Lot: {articleLine.Batch}";
        }

        if (!string.IsNullOrEmpty(articleLine.Year))
        {
            result += $", Année: {articleLine.Year}";
        }

        return result;
    }

    /// <summary>
    /// Prefixes the delivering annex third so the message tells the two checks of one article line
    /// apart.
    /// </summary>
    private object GetArticleLineDescriptionAnnex(StockCommandArticleInfo articleLine)
    {
        return $"Livreur : {context.Command.AnnexThird}, {GetArticleLineDescription(articleLine)}";
    }

    private object GetDutyArticleLineDescription(StockCommandDutyArticleInfo dutyArticleLine)
    {
        var result = $"Article: {dutyArticleLine.Article}";
        if (!string.IsNullOrEmpty(dutyArticleLine.Batch))
        {
            result += $", Lot: {dutyArticleLine.Batch}";
        }

        if (!string.IsNullOrEmpty(dutyArticleLine.Year))
        {
            result += $", Année: {dutyArticleLine.Year}";
        }

        return result;
    }

    private string GetComponentLineDescription(StockCommandComponentInfo componentLine)
    {
        var result = $"Article: {componentLine.Article}";
        if (!string.IsNullOrEmpty(componentLine.Location))
        {
            result += $", Emplacement: {componentLine.Location}";
        }

        if (!string.IsNullOrEmpty(componentLine.Batch))
        {
            result += $", Lot: {componentLine.Batch}";
        }

        if (!string.IsNullOrEmpty(componentLine.Year))
        {
            result += $", Année: {componentLine.Year}";
        }

        return result;
    }

    /// <summary>
    /// Types CDR, CDV, CDA and CFA read physical stock in the command's physical deposit. Every
    /// other type reads duty stock in the duty deposit, restricted to the harvester resolved for
    /// the line.
    /// </summary>
    private async Task<StockStateSumup> GetArticleQuantity(StockCommandArticleInfo articleLine)
    {
        var options = CreateBasicStockOptions();
        if (context.Model.ModelType.FCTSTK_TM.IsOneOf("CDR", "CDV", "CDA", "CFA"))
        {
            options.Filters.Type = StockType.Physical;
            options.Filters.Deposit = context.Command.PhysicalDeposit;
        }
        else
        {
            options.Filters.Type = StockType.Duty;
            options.Filters.Deposit = context.Command.DutyDeposit;
            options.Filters.Harvesters = new List<string>(1) { articleLine.GetHarvester(context) };
        }

        options.Filters.Articles = new List<string>(1) { articleLine.Article };
        // Location, batch and year narrow the query only when set; a year sets both bounds, so
        // exactly that year is counted.
        if (!string.IsNullOrEmpty(articleLine.Location))
        {
            options.Filters.Locations = new List<string>(1) { articleLine.Location };
        }

        if (!string.IsNullOrEmpty(articleLine.Batch))
        {
            options.Filters.Batches = new List<string>(1) { articleLine.Batch };
        }

        if (!string.IsNullOrEmpty(articleLine.Year))
        {
            options.Filters.MinimumYear = articleLine.Year;
            options.Filters.MaximumYear = articleLine.Year;
        }

        var stockState = await movementManager.ComputeState(dal.Dal, options);
        return StockStateHelper.Sumup(stockState);
    }

    /// <summary>
    /// Always reads duty stock in the duty deposit, but with the command's annex third as harvester
    /// instead of the line's own.
    /// </summary>
    private async Task<StockStateSumup> GetArticleQuantityForAnnexThird(StockCommandArticleInfo articleLine)
    {
        var options = CreateBasicStockOptions();
        options.Filters.Type = StockType.Duty;
        options.Filters.Deposit = context.Command.DutyDeposit;
        options.Filters.Harvesters = new List<string>(1) { context.Command.AnnexThird };
        
        options.Filters.Articles = new List<string>(1) { articleLine.Article };
        if (!string.IsNullOrEmpty(articleLine.Location))
        {
            options.Filters.Locations = new List<string>(1) { articleLine.Location };
        }

        if (!string.IsNullOrEmpty(articleLine.Batch))
        {
            options.Filters.Batches = new List<string>(1) { articleLine.Batch };
        }

        if (!string.IsNullOrEmpty(articleLine.Year))
        {
            options.Filters.MinimumYear = articleLine.Year;
            options.Filters.MaximumYear = articleLine.Year;
        }

        var stockState = await movementManager.ComputeState(dal.Dal, options);
        return StockStateHelper.Sumup(stockState);
    }

    /// <summary>
    /// Duty article lines carry no location, so only batch and year narrow this duty-stock query.
    /// </summary>
    private async Task<StockStateSumup> GetDutyArticleQuantity(StockCommandDutyArticleInfo dutyArticleLine)
    {
        var options = CreateBasicStockOptions();
        options.Filters.Type = StockType.Duty;
        options.Filters.Deposit = context.Command.DutyDeposit;
        options.Filters.Harvesters = new List<string>(1) { dutyArticleLine.GetHarvester(context) };
        options.Filters.Articles = new List<string>(1) { dutyArticleLine.Article };
        if (!string.IsNullOrEmpty(dutyArticleLine.Batch))
        {
            options.Filters.Batches = new List<string>(1) { dutyArticleLine.Batch };
        }

        if (!string.IsNullOrEmpty(dutyArticleLine.Year))
        {
            options.Filters.MinimumYear = dutyArticleLine.Year;
            options.Filters.MaximumYear = dutyArticleLine.Year;
        }

        var stockState = await movementManager.ComputeState(dal.Dal, options);
        return StockStateHelper.Sumup(stockState);
    }

    private async Task<StockStateSumup> GetComponentQuantity(StockCommandComponentInfo componentLine)
    {
        var options = CreateBasicStockOptions();
        // Only CFD reads physical stock; all other types read duty stock held for the command's
        // third.
        if (context.Model.ModelType.FCTSTK_TM == "CFD")
        {
            options.Filters.Type = StockType.Physical;
            options.Filters.Deposit = context.Command.PhysicalDeposit;
        }
        else
        {
            options.Filters.Type = StockType.Duty;
            options.Filters.Deposit = context.Command.DutyDeposit;
            options.Filters.Harvesters = new List<string>(1) { context.Command.Third };
        }

        options.Filters.Articles = new List<string>(1) { componentLine.Article };
        if (!string.IsNullOrEmpty(componentLine.Batch))
        {
            options.Filters.Batches = new List<string>(1) { componentLine.Batch };
        }
        if (!string.IsNullOrEmpty(componentLine.Location))
        {
            options.Filters.Locations = new List<string>(1) { componentLine.Location };
        }

        if (!string.IsNullOrEmpty(componentLine.Year))
        {
            options.Filters.MinimumYear = componentLine.Year;
            options.Filters.MaximumYear = componentLine.Year;
        }

        var stockState = await movementManager.ComputeState(dal.Dal, options);
        return StockStateHelper.Sumup(stockState);
    }

    /// <summary>
    /// Every query is scoped to the command's company and passes the command's article, duty and
    /// component movement bill identifiers as IgnoredPieces.
    /// </summary>
    private StockOptions CreateBasicStockOptions()
    {
        return new StockOptions
        {
            Filters = new StockFilters
            {
                Company = context.Command.Company,
                IgnoredPieces = new List<string>(3)
                {
                    context.Command.MovementBillIdentifier,
                    context.Command.DutyMovementBillIdentifier,
                    context.Command.ComponentMovementBillIdentifier
                }
            }
        };
    }

    /// <summary>
    /// Adjusts the stored available quantity by the command's effect. CDR, CDV and CAI subtract the
    /// variation and the other listed types add it. A type with no arm makes the switch expression
    /// throw SwitchExpressionException. With CDV, 10 and 3 give 7; with CFA they give 13.
    /// </summary>
    private decimal ComputeNewQuantity(decimal initial, decimal variation)
    {
        var dbResult = initial;
        var voucherResult = context.Model.ModelType.FCTSTK_TM switch
        {
            "CDR" => -variation,
            "CDV" => -variation,
            "CDA" => variation,
            "CAI" => -variation,
            "CVI" => variation,
            "CFA" => variation,
            "CFD" => variation,
        };

        return dbResult + voucherResult;
    }
}
