/*
 * Validates the component lines of a stock command and records failures in a ValidationResult.
 * Components are accepted only for the model types CanHaveComponents allows; otherwise any
 * component gives a single failure and nothing else is checked. Each line goes through
 * CheckComponentLine, which treats a line without an article code as a comment line. For other
 * lines it resolves the article from the shared ValidationContext and applies the quantity, year,
 * location and batch rules, querying batches through the data access object. Unlike article lines,
 * component lines have no duty articles and no exemption for DIV families.
 */
using System.Threading.Tasks;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Stocks;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Condition;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;


namespace CalreRex.Info.Business.Stocks.Validators;

/// <summary>
/// Reads the command, articles, model and parameters from the context passed at construction.
/// </summary>
internal class StockCommandComponentsValidationHelper
{
    private readonly IDalApports dal;
    private readonly ValidationContext context;

    public StockCommandComponentsValidationHelper(IDalApports dal, ValidationContext context)
    {
        this.dal = dal;
        this.context = context;
    }

    internal async Task Validate(ValidationResult result)
    {
        // The pattern is null-safe, so a command whose model disallows components still passes
        // when its list is null or empty.
        if (!CanHaveComponents() && context.Command.Components is { Count: > 0 })
        {
            result.AddFailure(new ValidationFailure("Il ne peut pas y avoir de composants pour ce type de commande)"));
            return;
        }

        // An empty list is valid even for model types that accept components.
        if (context.Command.Components == null || context.Command.Components.Count == 0)
        {
            return;
        }

        foreach (StockCommandComponentInfo componentLine in context.Command.Components)
        {
            // Lines are checked one after another; a failure on one line does not stop the next.
            await CheckComponentLine(result, componentLine);
        }
    }

    /// <summary>
    /// Comment lines and unknown articles end the check early. Otherwise every rule below applies
    /// whatever the family nature.
    /// </summary>
    private async Task CheckComponentLine(ValidationResult result, StockCommandComponentInfo componentLine)
    {
        if (string.IsNullOrEmpty(componentLine.Article))
        {
            CheckCommentLine(componentLine, result);
            return;
        }

        context.Articles.TryGetValue(componentLine.Article, out var article);

        CheckArticleUsageValidity(componentLine, article, result);

        if (article == null)
        {
            return;
        }

        // check quantity
        if (componentLine.Quantity == null || componentLine.Quantity.Value == decimal.Zero)
        {
            // A null or zero quantity is always an error here; there is no warning case.
            result.AddFailure(new ValidationFailure($"La quantité est obligatoire (ligne de composant {componentLine.LineNumber}"));
        }
        // check decimals
        else if (componentLine.Quantity.Value.Scale > article!.Unit.NBRDEC_UF)
        {
            // Scale counts trailing zeros, so 0.50 has scale 2 and fails for a unit whose
            // NBRDEC_UF is 1.
            result.AddFailure(new ValidationFailure($"Le nombre de décimales de la quantité est supérieure au nombre défini par l'unité (ligne de composant {componentLine.LineNumber}"));
        }

        // YEAR
        if (ArticleHelper.HandleYear(article))
        {
            // When HandleYear is true the year must be an integer of at least 1900; otherwise it
            // must be empty.
            if (string.IsNullOrEmpty(componentLine.Year))
            {
                result.AddFailure(new ValidationFailure($"L'année est obligatoire (ligne de composant {componentLine.LineNumber})"));
            }
            else
            {
                if (int.TryParse(componentLine.Year, out int year))
                {
                    if (year < 1900)
                    {
                        result.AddFailure(new ValidationFailure($"L'année est incorrecte (ligne de composant {componentLine.LineNumber})"));
                    }
                }
                else
                {
                    result.AddFailure(new ValidationFailure($"L'année est invalide (ligne de composant {componentLine.LineNumber})"));
                }
            }
        }
        else if (!string.IsNullOrEmpty(componentLine.Year))
        {
            result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir d'année (ligne de composant {componentLine.LineNumber})"));
        }

        // LOCATION
        if (ArticleHelper.HandleLocations(article, context.Model.ModelType, context.CompanyStockParams))
        {
            // Whether a location is required also depends on the model type and the company stock
            // parameters, not only the article.
            if (string.IsNullOrEmpty(componentLine.Location))
            {
                result.AddFailure(new ValidationFailure($"L'emplacement est obligatoire (ligne de composant {componentLine.LineNumber})"));
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(componentLine.Location))
            {
                result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir d'emplacement (ligne de composant {componentLine.LineNumber})"));
            }
        }

        // BATCH
        if (ArticleHelper.HandleBatch(article))
        {
            if (string.IsNullOrEmpty(componentLine.Batch))
            {
                result.AddFailure(new ValidationFailure($"Le lot est obligatoire (ligne de composant {componentLine.LineNumber})"));
            }
            else
            {
                // Each component line with a batch code makes its own read-only query. The batch
                // must exist and share the family nature.
                var batch = await ManagerFactory.GetManager<IBatchManager>().GetByCode(dal.Dal, new BatchPk { Code = componentLine.Batch }).ReadOnly().GetObjectAsync();

                if (batch == null)
                {
                    result.AddFailure(new ValidationFailure($"Le lot est invalide (ligne de composant {componentLine.LineNumber})"));
                }
                else
                {
                    if (batch!.NATURE_LS != article!.Family.NATURE_FA)
                    {
                        result.AddFailure(new ValidationFailure($"La nature du lot doit être la même que la nature de la famille d'article (ligne de composant {componentLine.LineNumber})"));
                    }
                }
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(componentLine.Batch))
            {
                result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir de lot (ligne de composant {componentLine.LineNumber})"));
            }
        }
    }

    /// <summary>
    /// A "CFD" model type allows stages PHD and DRT; every other type allows PHD and PHY. The
    /// article must also be stock-managed and have a stage.
    /// </summary>
    private void CheckArticleUsageValidity(StockCommandComponentInfo componentLine, ArticleData? article, ValidationResult result)
    {
        if (article == null)
        {
            result.AddFailure(new ValidationFailure($"L'article {componentLine.Article} est invalide (ligne de composant {componentLine.LineNumber})"));
            return;
        }

        string[] allowedStages = context.Model.ModelType.FCTSTK_TM.Equals("CFD") ?
            [
                "PHD",
                "DRT"
            ] : [
            "PHD",
            "PHY"
        ];

        if (!article!.Family.GSTSTK_FA || article.Stage == null || !article.Stage.GSTSTK_SD.IsOneOf(allowedStages))
        {
            result.AddFailure(new ValidationFailure($"L'article {article!.Article} ne peut pas être utilisé (ligne de composant {componentLine.LineNumber})"));
        }
    }

    private void CheckCommentLine(StockCommandComponentInfo componentLine, ValidationResult result)
    {
        // A comment line needs a label and no year, batch, location or quantity. Unlike article
        // comment lines, unit price is not checked.
        Validation.Check(result, Conditions.IsRequired<string>(), () => componentLine.Label, $"Le libellé est obligatoire pour une ligne de commentaire (ligne de composant {componentLine.LineNumber})");

        if(!string.IsNullOrEmpty(componentLine.Year) || !string.IsNullOrEmpty(componentLine.Batch) || !string.IsNullOrEmpty(componentLine.Location) || componentLine.Quantity != null)
        {
            result.AddFailure(new ValidationFailure($"Une ligne de commentaire ne peut pas avoir de données (ligne de composant {componentLine.LineNumber})"));
        }
    }

    /// <summary>
    /// Only the CFA and CFD model types return true.
    /// </summary>
    private bool CanHaveComponents()
    {
        // Without a model (already reported by the header check) no components are allowed.
        return context.Model?.ModelType.FCTSTK_TM.IsOneOf("CFA", "CFD") ?? false;
    }
}
