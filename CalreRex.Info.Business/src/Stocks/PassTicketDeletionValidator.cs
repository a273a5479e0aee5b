/*
 * Blocks deletion of a pass ticket once an invoice identifier is set: a single failure on
 * "IdentifiantFacture" names the document type and number.
 */
using CalreRex.Info.Model.Stocks;
using Id.Common.Validation;

namespace CalreRex.Info.Business.Stocks;

internal class PassTicketDeletionValidator : AbstractAsyncValidator<PassTicketInfo>
{
    protected override async Task DoValidation(PassTicketInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        if (!string.IsNullOrEmpty(obj.InvoiceIdentifier))
            result.AddFailure(new ValidationFailure("IdentifiantFacture", obj.InvoiceIdentifier, $"La reprise {obj.DocumentType} {obj.DocumentNumber} est déjà déduite"));
    }
}
