/*
 * Validates the article lines of a stock command and records every problem in a ValidationResult
 * instead of throwing; only one case is a warning. Validate walks the lines, running
 * CheckArticleLine and then CheckDutyArticles on each, and ends with a duplicate check across all
 * lines. Every check reads the shared ValidationContext: the command, the article dictionary keyed
 * by code, the model type and the parameters. Batch lookups and unit conversions go through the
 * data access object. A line without an article code is a comment line and is only checked for
 * carrying no data. Duty article lines belong to a physical line, and their quantities must add up
 * to the physical quantity once converted to a reference unit.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Collections;
using Id.Common.Condition;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;


namespace CalreRex.Info.Business.Stocks.Validators;

/// <summary>
/// Every check reads from the context passed at construction, so an instance validates only the
/// command that context holds.
/// </summary>
internal class StockCommandArticlesValidationHelper
{
    private readonly IDalApports dal;
    private readonly ValidationContext context;
    /// <summary>
    /// Created once from the same data access object and reused for every quantity conversion of
    /// this command.
    /// </summary>
    private readonly UnitConverter unitConverter;

    public StockCommandArticlesValidationHelper(IDalApports dal, ValidationContext context)
    {
        this.dal = dal;
        this.context = context;

        unitConverter = new UnitConverter(dal);
    }

    internal async Task Validate(ValidationResult result)
    {
        // A missing or empty list stops here with a single failure, so no per-line check runs.
        if (context.Command.Articles == null || context.Command.Articles.Count == 0)
        {
            result.AddFailure(new ValidationFailure("Le bon doit comporter au moins une ligne d'article"));
            return;
        }

        foreach (StockCommandArticleInfo articleLine in context.Command.Articles)
        {
            // Failures accumulate rather than short-circuit: a line whose article is unknown is
            // reported here and is still passed to the duty article check.
            await CheckArticleLine(result, articleLine);
            await CheckDutyArticles(result, articleLine);
        }

        // Comment lines are left out. The key has four parts, so two lines with the same article
        // but different batches or years are accepted. Lines equal on all four parts give one
        // failure for the whole command.
        if (context.Command.Articles.Where(a => !string.IsNullOrEmpty(a.Article)).ContainsDuplicates(a => (a.Article, a.Batch, a.Location, a.Year)))
        {
            result.AddFailure(new ValidationFailure("2 lignes d'article ne peuvent pas avoir les mêmes caractéristiques (article, lot, emplacement, année)"));
        }
    }

    /// <summary>
    /// Decides whether the line needs duty articles and validates each one. It then compares
    /// quantities converted to a common reference unit and finally rejects duplicate duty lines.
    /// </summary>
    private async Task CheckDutyArticles(ValidationResult result, StockCommandArticleInfo articleLine)
    {
        if (string.IsNullOrEmpty(articleLine.Article))
        {
            // CheckCommentLine also reports duty articles on a comment line, so such a line gets
            // two failures.
            if (articleLine.DutyArticles != null && articleLine.DutyArticles.Any())
            {
                result.AddFailure(new ValidationFailure($"Les articles de droit ne doivent pas être spécifiés pour une ligne de commentaire (ligne {articleLine.LineNumber})"));
            }
            return;
        }

        context.Articles.TryGetValue(articleLine.Article, out var article);

        // If duty articles are required but absent, the method returns before any quantity
        // comparison. If they are not expected, any that are present are reported and nothing
        // further is checked.
        if (articleLine.ShouldHaveDutyArticles(article, context.Model))
        {
            if (articleLine.DutyArticles == null || articleLine.DutyArticles.Count == 0)
            {
                result.AddFailure(new ValidationFailure($"Les articles de droit sont obligatoires (ligne {articleLine.LineNumber})"));
                return;
            }
        }
        else
        {
            if (articleLine.DutyArticles != null && articleLine.DutyArticles.Count > 0)
            {
                result.AddFailure(new ValidationFailure($"Les articles de droit ne devraient pas être présents (ligne {articleLine.LineNumber})"));
            }
            return;
        }

        // Each duty line is validated on its own first, and its failures do not prevent the
        // quantity comparison below.
        foreach (StockCommandDutyArticleInfo dutyArticle in articleLine.DutyArticles)
        {
            await CheckDutyArticleLine(result, articleLine, dutyArticle);
        }

        decimal physicalConvertedQuantity;

        // Articles whose family nature is ArticleFamily.CRC are compared in the HlUnit parameter;
        // every other nature uses the Eq1Unit parameter.
        string referenceUnit = article!.Family.NATURE_FA.Equals(ArticleFamily.CRC) ? context.Parameters.HlUnit : context.Parameters.Eq1Unit;

        // A conversion error on the physical line or on any duty line abandons the comparison for
        // the whole article line and yields one failure.
        try
        {
            // Both sides are rounded to 2 decimals, and each duty line is rounded separately
            // before summing. For example, a physical 10 gives 10.00, but duty lines of 3.334,
            // 3.333 and 3.333 (total 10.000) each round to 3.33 and sum to 9.99, so the line
            // fails. decimal.Round also sends midpoints to even, so 2.345 becomes 2.34.
            physicalConvertedQuantity = decimal.Round(await unitConverter.Convert(articleLine.Quantity!.Value, article!.Article.CODUNI_UF, referenceUnit, true), 2);

            decimal dutyConvertedQuantity = 0.0m;

            foreach (var dutyLine in articleLine.DutyArticles)
            {
                ArticleData dutyArticle;
                context.Articles.TryGetValue(dutyLine.Article ?? "", out dutyArticle!);

                // A duty article that is missing or not in the context leaves the variable null. It
                // is already reported by CheckDutyArticleLine, so it is left out of the total here.
                // The catch below only handles InvalidOperationException.
                if (dutyArticle == null)
                {
                    continue;
                }

                dutyConvertedQuantity += decimal.Round(await unitConverter.Convert(dutyLine.Quantity, dutyArticle!.Article.CODUNI_UF, referenceUnit, true), 2);
            }

            // Exact decimal equality of the rounded values; no tolerance is applied.
            if (dutyConvertedQuantity != physicalConvertedQuantity)
            {
                result.AddFailure(new ValidationFailure($"La quantité convertie dans l'unité {referenceUnit} est différente entre l'article physique et les articles de droit  (ligne d'article {articleLine.LineNumber}). Veuillez renseigner les articles de droit"));
            }
        }
        catch (InvalidOperationException e)
        {
            result.AddFailure(new ValidationFailure("Erreur lors de la conversion des quantités " + e.Message));
        }

        // Runs even when conversion failed. The key is only article, batch and year, so duty lines
        // that match on those three count as duplicates.
        if (articleLine.DutyArticles.Where(a => !string.IsNullOrEmpty(a.Article)).ContainsDuplicates(a => (a.Article, a.Batch, a.Year)))
        {
            result.AddFailure(new ValidationFailure($"2 lignes d'article de droit ne peuvent pas avoir les mêmes caractéristiques (article, lot, année) (ligne d'article {articleLine.LineNumber})"));
        }
    }

    /// <summary>
    /// Comment lines are delegated and stop here. An unknown article is reported by
    /// CheckArticleUsageValidity and also stops here, so the checks after that point always have a
    /// resolved article.
    /// </summary>
    private async Task CheckArticleLine(ValidationResult result, StockCommandArticleInfo articleLine)
    {
        if (string.IsNullOrEmpty(articleLine.Article))
        {
            CheckCommentLine(articleLine, result);
            return;
        }

        context.Articles.TryGetValue(articleLine.Article, out var article);

        CheckArticleUsageValidity(articleLine, article, result);

        if (article == null)
        {
            return;
        }

        // check quantity
        if (articleLine.Quantity == null || articleLine.Quantity.Value == decimal.Zero)
        {
            // For a DIV family a null or zero quantity is only a warning; for any other nature it
            // is an error.
            if (article!.Family.NATURE_FA.Equals(ArticleFamily.DIV))
            {
                result.AddFailure(new ValidationFailure($"La quantité est nulle (ligne {articleLine.LineNumber})", FailureLevel.Warning));
            }
            else
            {
                result.AddFailure(new ValidationFailure($"La quantité est obligatoire (ligne {articleLine.LineNumber}"));
            }
        }
        // check decimals
        else if (articleLine.Quantity.Value.Scale > article!.Unit.NBRDEC_UF)
        {
            // Scale counts trailing zeros, so 1.250 has scale 3 and fails for a unit whose
            // NBRDEC_UF is 2, even though the value needs only two decimals.
            result.AddFailure(new ValidationFailure($"Le nombre de décimales de la quantité est supérieure au nombre défini par l'unité (ligne {articleLine.LineNumber}"));
        }

        // DIV families skip the year, location and batch rules entirely, so those fields are
        // neither required nor forbidden for them.
        if (!article.Family.NATURE_FA.Equals(ArticleFamily.DIV))
        {
            // YEAR

            if (ArticleHelper.HandleYear(article))
            {
                // When HandleYear is true the year is required and must parse as an integer of at
                // least 1900: "1899" is incorrect and "20A0" is invalid. When it is false the year
                // must be empty.
                if (string.IsNullOrEmpty(articleLine.Year))
                {
                    result.AddFailure(new ValidationFailure($"L'année est obligatoire (ligne {articleLine.LineNumber})"));
                }
                else
                {
                    if (int.TryParse(articleLine.Year, out int year))
                    {
                        if (year < 1900)
                        {
                            result.AddFailure(new ValidationFailure($"L'année est incorrecte (ligne {articleLine.LineNumber})"));
                        }
                    }
                    else
                    {
                        result.AddFailure(new ValidationFailure($"L'année est invalide (ligne {articleLine.LineNumber})"));
                    }
                }
            }
            else if (!string.IsNullOrEmpty(articleLine.Year))
            {
                result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir d'année (ligne {articleLine.LineNumber})"));
            }

            // LOCATION

            if (ArticleHelper.HandleLocations(article, context.Model.ModelType, context.CompanyStockParams))
            {
                // Unlike year and batch, whether a location is required also depends on the model
                // type and the company stock parameters.
                if (string.IsNullOrEmpty(articleLine.Location))
                {
                    result.AddFailure(new ValidationFailure($"L'emplacement est obligatoire (ligne {articleLine.LineNumber})"));
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(articleLine.Location))
                {
                    result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir d'emplacement (ligne {articleLine.LineNumber})"));
                }
            }

            // BATCH

            if (ArticleHelper.HandleBatch(article))
            {
                // When batches are handled, the code must resolve through IBatchManager to an
                // existing batch whose NATURE_LS equals the family nature. When they are not, any
                // batch code is rejected.
                if (string.IsNullOrEmpty(articleLine.Batch))
                {
                    result.AddFailure(new ValidationFailure($"Le lot est obligatoire (ligne {articleLine.LineNumber})"));
                }
                else
                {
                    // Read-only lookup through the shared data access object; each line with a
                    // batch code makes its own query.
                    var batch = await ManagerFactory.GetManager<IBatchManager>().GetByCode(dal.Dal, new BatchPk { Code = articleLine.Batch }).ReadOnly().GetObjectAsync();

                    if (batch == null)
                    {
                        result.AddFailure(new ValidationFailure($"Le lot est invalide (ligne {articleLine.LineNumber})"));
                    }
                    else
                    {
                        if (batch!.NATURE_LS != article!.Family.NATURE_FA)
                        {
                            result.AddFailure(new ValidationFailure($"La nature du lot doit être la même que la nature de la famille d'article (ligne {articleLine.LineNumber})"));
                        }
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(articleLine.Batch))
                {
                    result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir de lot (ligne {articleLine.LineNumber})"));
                }
            }
        }
    }

    /// <summary>
    /// Checks one duty line against its parent physical line. Every message ends with both line
    /// numbers so the user can locate the line.
    /// </summary>
    private async Task CheckDutyArticleLine(ValidationResult result, StockCommandArticleInfo articleLine, StockCommandDutyArticleInfo dutyArticleLine)
    {
        string lineLocation = $"(ligne de droit {dutyArticleLine.LineNumber}, ligne d'article {articleLine.LineNumber})";

        if (string.IsNullOrEmpty(dutyArticleLine.Article))
        {
            result.AddFailure(new ValidationFailure("L'article est obligatoire " + lineLocation));
            return;
        }

        context.Articles.TryGetValue(dutyArticleLine.Article, out var dutyArticle);
        // The parent line's article is looked up again here for the nature comparison below.
        context.Articles.TryGetValue(articleLine.Article!, out var article);

        // Reports an unknown or unusable duty article. The stock-management and stage checks below
        // overlap with it, so an unusable article can collect several failures.
        CheckDutyArticleUsageValidity(articleLine, dutyArticleLine, dutyArticle, result);

        if (dutyArticle == null)
        {
            return;
        }

        if (!dutyArticle.Family.GSTSTK_FA)
        {
            result.AddFailure(new ValidationFailure("L'article n'est pas géré en stocks " + lineLocation));
        }

        if (dutyArticle.Stage == null || !dutyArticle.Stage.GSTSTK_SD.IsOneOf("PHD", "DRT"))
        {
            result.AddFailure(new ValidationFailure("Le stade de stock de l'article est invalide " + lineLocation));
        }

        // The duty article and the physical article must share the same family nature.
        if (dutyArticle.Family.NATURE_FA != article!.Family.NATURE_FA)
        {
            result.AddFailure(new ValidationFailure("L'article de droit doit avoir la même nature que l'article physique " + lineLocation));
        }

        Validation.Check(result, Conditions.IsDifferent(decimal.Zero), () => dutyArticleLine.Quantity, "La quantité est obligatoire " + lineLocation);

        // YEAR
        if (ArticleHelper.HandleYear(dutyArticle))
        {
            // Same year rules as a physical line: required and at least 1900 when HandleYear is
            // true, otherwise forbidden. Duty lines have no location rule.
            if (string.IsNullOrEmpty(dutyArticleLine.Year))
            {
                result.AddFailure(new ValidationFailure($"L'année est obligatoire {lineLocation}"));
            }
            else
            {
                if (int.TryParse(dutyArticleLine.Year, out int year))
                {
                    if (year < 1900)
                    {
                        result.AddFailure(new ValidationFailure("L'année est incorrecte " + lineLocation));
                    }
                }
                else
                {
                    result.AddFailure(new ValidationFailure("L'année est invalide " + lineLocation));
                }
            }
        }
        else if (!string.IsNullOrEmpty(dutyArticleLine.Year))
        {
            result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir d'année " + lineLocation));
        }

        // BATCH

        if (ArticleHelper.HandleBatch(dutyArticle))
        {
            // Same batch rules as a physical line, compared against the duty article's own family
            // nature.
            if (string.IsNullOrEmpty(dutyArticleLine.Batch))
            {
                result.AddFailure(new ValidationFailure("Le lot est obligatoire " + lineLocation));
            }
            else
            {
                var batch = await ManagerFactory.GetManager<IBatchManager>().GetByCode(dal.Dal, new BatchPk { Code = dutyArticleLine.Batch }).ReadOnly().GetObjectAsync();

                if (batch == null)
                {
                    result.AddFailure(new ValidationFailure("Le lot est invalide " + lineLocation));
                }
                else
                {
                    if (batch!.NATURE_LS != dutyArticle!.Family.NATURE_FA)
                    {
                        result.AddFailure(new ValidationFailure("La nature du lot doit être la même que la nature de la famille d'article " + lineLocation));
                    }
                }
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(dutyArticleLine.Batch))
            {
                result.AddFailure(new ValidationFailure($"Il ne peut pas y avoir de lot " + lineLocation));
            }
        }
    }

    /// <summary>
    /// Reports an unknown article and stops. Otherwise it checks the stage against the command's
    /// model type and, for families that are not stock-managed, checks the family nature.
    /// </summary>
    private void CheckArticleUsageValidity(StockCommandArticleInfo articleLine, ArticleData? article, ValidationResult result)
    {
        if (article == null)
        {
            result.AddFailure(new ValidationFailure($"L'article {articleLine.Article} est invalide (ligne {articleLine.LineNumber})"));
            return;
        }

        bool stockManagement = article!.Family.GSTSTK_FA;

        // Allowed stages depend on the FCTSTK_TM value. For example, a "CFA" command accepts PHD
        // and PHY, so a DRT-stage article is rejected. A code not listed throws
        // SwitchExpressionException rather than adding a failure.
        var allowedArticleStages = context.Model.ModelType.FCTSTK_TM switch
        {
            "CDR" => new string[] { "PHD", "PHY", "DIV" },
            "CDA" => new string[] { "PHD", "PHY", "DIV" },
            "CDV" => new string[] { "PHD", "PHY", "DIV" },
            "CAI" => new string[] { "PHD", "DRT", "DIV" },
            "CVI" => new string[] { "PHD", "DRT", "DIV" },
            "CFA" => new string[] { "PHD", "PHY" },
            "CFD" => new string[] { "PHD", "DRT" },
            _ => throw new System.Runtime.CompilerServices.SwitchExpressionException(context.Model.ModelType.FCTSTK_TM),
        };

        // The stage is checked only for stock-managed families that have a stage; a null stage
        // passes this test.
        if (stockManagement && article!.Stage != null && !article.Stage.GSTSTK_SD.IsOneOf(allowedArticleStages))
        {
            result.AddFailure(new ValidationFailure($"La gestion du stock du stade de l'article {article!.Article.CODART_AR} est invalide pour ce type de commande (ligne {articleLine.LineNumber})"));
        }

        // A family that is not stock-managed is accepted only with nature DIV or FRN.
        if (!stockManagement && !article!.Family.NATURE_FA.IsOneOf(ArticleFamily.DIV, ArticleFamily.FRN))
        {
            result.AddFailure(new ValidationFailure($"L'{article!.Article.CODART_AR} n'est pas géré en stock et n'est pas de nature 'Divers' ou 'Fourniture' (ligne {articleLine.LineNumber})"));
        }
    }

    /// <summary>
    /// A line without an article code must carry a label and nothing else: no year, batch,
    /// location, quantity, unit price or duty articles. A zero quantity still counts as data,
    /// because only null passes.
    /// </summary>
    private void CheckCommentLine(StockCommandArticleInfo articleLine, ValidationResult result)
    {
        Validation.Check(result, Conditions.IsRequired<string>(), () => articleLine.Label, $"Le libellé est obligatoire pour une ligne de commentaire (ligne {articleLine.LineNumber})");

        if(!string.IsNullOrEmpty(articleLine.Year) || !string.IsNullOrEmpty(articleLine.Batch) || !string.IsNullOrEmpty(articleLine.Location) || articleLine.Quantity != null || articleLine.UnitPrice != null)
        {
            result.AddFailure(new ValidationFailure($"Une ligne de commentaire ne peut pas avoir de données (ligne {articleLine.LineNumber})"));
        }

        if(articleLine.DutyArticles!=null && articleLine.DutyArticles.Count > 0)
        {
            result.AddFailure(new ValidationFailure($"Une ligne de commentaire ne peut pas avoir d'articles de droits (ligne {articleLine.LineNumber})"));
        }
    }

    private void CheckDutyArticleUsageValidity(StockCommandArticleInfo articleLine, StockCommandDutyArticleInfo dutyArticleLine, ArticleData? dutyArticle, ValidationResult result)
    {
        if (dutyArticle == null)
        {
            result.AddFailure(new ValidationFailure($"L'article {dutyArticleLine.Article} est invalide (ligne de droit {dutyArticleLine.LineNumber}, ligne d'article {articleLine.LineNumber})"));
            return;
        }

        // Whatever the model type, a duty article must be stock-managed and have a PHD or DRT
        // stage.
        if (!dutyArticle!.Family.GSTSTK_FA
            || dutyArticle.Stage == null
            || !(dutyArticle!.Stage.GSTSTK_SD.IsOneOf("PHD", "DRT")))
        {
            result.AddFailure(new ValidationFailure($"L'article {dutyArticleLine.Article} ne peut pas être utilisé (ligne de droit {dutyArticleLine.LineNumber}, ligne d'article {articleLine.LineNumber})"));
        }
    }
}
