/*
 * Validates a single pass ticket for creation or update. On update, a ticket that already carries
 * an invoice identifier is rejected first, and validation stops there. Otherwise it checks, in
 * order: the harvester is given and exists, the company and deposit exist, and the date is set.
 * Next comes the physical article with its quantity, which is optional as a pair. Last, the duty
 * article must exist and have a positive quantity. Existence checks run through the injected dal.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Articles;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Model.Stocks;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Validation;

namespace CalreRex.Info.Business.Stocks;

internal class PassTicketValidator : AbstractAsyncValidator<PassTicketInfo>
{
    private readonly IDalApports dal;
    /// <summary>
    /// Fixed at construction; selects whether the invoiced-state check runs before the field
    /// checks.
    /// </summary>
    private readonly bool isUpdate;

    public PassTicketValidator(IDalApports dal, bool isUpdate)
    {
        this.dal = dal;
        this.isUpdate = isUpdate;
    }

    protected override async Task DoValidation(PassTicketInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        if (isUpdate)
        {
            CheckUpdatableState(obj, result);

            // Stops here so an already invoiced ticket reports only that failure instead of field
            // errors that cannot be acted on.
            if (!result.IsValid)
                return;
        }

        // The required check and the existence check both run, and both report under "Livreur".
        Check(result, Conditions.IsRequired<string>(), obj.Harvester, "Livreur", "Le livreur est obligatoire");
        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.ptiersp>(dal.Dal), new ThirdPk { Code = obj.Harvester }, "Livreur", "Le livreur n'existe pas");

        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.psociet>(dal.Dal), new CompanyPk { Code = obj.Company }, "Societe", "La société n'existe pas");
        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.pcentre>(dal.Dal), new CenterPk { Code = obj.Deposit }, "Depot", "Le depôt n'existe pas");

        Check(result, Conditions.IsRequired<DateTime?>(), obj.Date, "DateReprise", "La date de reprise est obligatoire");

        // The physical article is optional. When set, it must exist and its quantity must exceed
        // zero, whereas the duty article below is always checked.
        if (obj.PhysicalArticle != null)
        {
            await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.particl>(dal.Dal), new ArticlePk { Code = obj.PhysicalArticle }, "ArticlePhysique", "L'article physique n'existe pas");

            Check(result, Conditions.IsGreaterThan(0.0M), obj.PhysicalQuantity, "QuantitePhysique", "La quantité de l'article physique doit être spécifiée");
        }

        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.particl>(dal.Dal), new ArticlePk { Code = obj.DutyArticle }, "ArticleDroit", "L'article de droit n'existe pas");
        Check(result, Conditions.IsGreaterThan(0.0M), obj.DutyQuantity, "QuantiteDroit", "La quantité de l'article de droit doit être spécifiée");
    }

    /// <summary>
    /// Applies the same rule as the deletion validator: a ticket linked to an invoice is treated as
    /// already deducted.
    /// </summary>
    private void CheckUpdatableState(PassTicketInfo obj, ValidationResult result)
    {
        if (!string.IsNullOrEmpty(obj.InvoiceIdentifier))
            result.AddFailure(new ValidationFailure("IdentifiantFacture", obj.InvoiceIdentifier, $"La reprise {obj.DocumentType} {obj.DocumentNumber} est déjà déduite"));
    }
}
