/*
 * Validates a pass ticket bill with several detail lines. It checks that the company and deposit
 * exist, that a movement date is present and that there is at least one detail. Each detail must
 * then have an existing deposit, harvester and article, a positive quantity and, if given, an
 * existing unit. Existence checks query through the injected dal's Dal. Failures accumulate in the
 * result without any early return, so every problem is reported in one pass.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Model.Stocks;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Validation;

namespace CalreRex.Info.Business.Stocks;

internal class PassTicketPieceValidator : AbstractAsyncValidator<PassTicketBillInfo>
{
    private readonly IDalApports dal;

    public PassTicketPieceValidator(IDalApports dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(PassTicketBillInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.psociet>(dal.Dal), new CompanyPk { Code = obj.Company }, "Societe", "La société n'existe pas");
        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.pcentre>(dal.Dal), new CenterPk { Code = obj.Deposit }, "Depot", "Le depôt n'existe pas");

        Check(result, Conditions.IsRequired<DateTime>(), obj.MovementDate, "DateReprise", "La date de reprise est obligatoire");

        // A null or empty list adds one failure and skips the per-line checks entirely.
        if (obj.Details == null || obj.Details.Count == 0)
        {
            result.AddFailure(new ValidationFailure("Details", obj.Details, "Le bon doit contenir au moins 1 ligne"));
        }
        else
        {
            foreach (var detail in obj.Details)
            {
                // Failures here reuse fixed property names such as "Depot" and "Article" with no
                // line index. Two bad lines therefore produce failures that look alike.
                await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.pcentre>(dal.Dal), new CenterPk { Code = detail.Deposit }, "Depot", "Le dépôt n'existe pas");

                await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.ptiersp>(dal.Dal), new ThirdPk { Code = detail.Harvester }, "Livreur", "Le livreur n'existe pas");

                await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.particl>(dal.Dal), new ArticlePk { Code = detail.Article }, "Article", "L'article n'existe pas");

                // Strictly greater than zero: 0 or a negative quantity fails, 0.5 passes.
                Check(result, Conditions.IsGreaterThan(0.0M), detail.Quantity, "Quantite", "La quantité est obligatoire");

                // The unit is optional; an empty or null unit code skips its existence check.
                if (!string.IsNullOrEmpty(detail.Unit))
                    await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.punifac>(dal.Dal), new UnitPk { Code = detail.Unit }, "Unite", "L'unité n'existe pas");
            }
        }
    }
}
