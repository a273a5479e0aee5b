/*
 * Validates a stock command's articles, but only when the model's BLEVOL_MS flag is set. Bottle
 * articles need non-zero gross and net weights. Bottle and crate articles need a unit conversion
 * from their own unit to the parameter liter unit. Offending article codes are collected into
 * sets, and each kind of problem is reported as a single failure listing the codes.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Info.Business.Articles;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.Stocks.Validators
{
    internal class StockCommandAdministrationValidationHelper
    {
        private readonly IDalApports dal;
        private readonly ValidationContext context;

        public StockCommandAdministrationValidationHelper(IDalApports dal, ValidationContext context)
        {
            this.dal = dal;
            this.context = context;
        }

        /// <summary>
        /// Adds at most two failures to result and never removes existing ones.
        /// </summary>
        internal async Task Validate(ValidationResult result)
        {
            // A missing model counts as a false flag, so no checks run.
            if (!(context.Model?.Model.BLEVOL_MS ?? false))
            {
                return;
            }

            // Sets keep each code once even when an article appears on several command lines.
            ISet<string> articlesWithoutWeight = new HashSet<string>();
            ISet<string> articlesWithConversionError = new HashSet<string>();
            UnitConverter unitConverter = new UnitConverter(dal);

            foreach (StockCommandArticleInfo articleLine in context.Command.Articles)
            {
                // Articles not found in context.Articles are skipped without any failure.
                if (context.Articles.TryGetValue(articleLine.Article, out ArticleData articleData))
                {
                    // A zero in either weight fails the check. For example, gross 1.2 with net 0
                    // is reported.
                    if (articleData.Family.NATURE_FA.Equals("BOU"))
                    {
                        if (articleData.Article.PDSBRT_AR == 0d || articleData.Article.PDSNET_AR == 0d)
                        {
                            articlesWithoutWeight.Add(articleLine.Article);
                        }
                    }

                    // Bottle articles are subject to both checks, so one article can appear in
                    // both failures.
                    if (articleData.Family.NATURE_FA.IsOneOf("BOU", "CRT"))
                    {
                        if (!await unitConverter.HasParameters(articleData.Article.CODUNI_UF, context.Parameters.LiterUnit))
                        {
                            articlesWithConversionError.Add(articleLine.Article);
                        }
                    }
                }
            }

            // Codes are joined with a comma and no space.
            if (articlesWithoutWeight.Count > 0)
            {
                result.AddFailure(new ValidationFailure("Les articles suivants n'ont pas de poids brut ou net : " + string.Join(',', articlesWithoutWeight)));
            }

            if (articlesWithConversionError.Count > 0)
            {
                result.AddFailure(new ValidationFailure("La conversion en unité de référence pour le volume en litres est impossible pour les articles suivants : " + string.Join(',', articlesWithConversionError)));
            }
        }
    }
}
