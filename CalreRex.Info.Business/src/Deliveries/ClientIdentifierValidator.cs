/*
 * Validates a ClientIdentifierInfo by recording three checks into the result: the object itself
 * must be non-null, and its Ident and Name must both be supplied.
 */
using CalreRex.Info.Model.Deliveries;
using Id.Common.Condition;
using Id.Common.Exceptions.Data;
using Id.Common.Validation;

namespace CalreRex.Info.Business.Deliveries;

/// <summary>
/// Validateur pour les identifiants de client (ClientIdentifierInfo).
/// </summary>
public class ClientIdentifierValidator : AbstractAsyncValidator<ClientIdentifierInfo>
{
    /// <inheritdoc />
    protected override async Task DoValidation(ClientIdentifierInfo obj, ValidationResult result, CancellationToken cancellationToken = new CancellationToken())
    {
        Check(result, Conditions.IsNotNull<ClientIdentifierInfo>(), obj, nameof(ClientIdentifierInfo), "L'objet ClientIdentifierInfo ne peut pas être null");
        // The null-conditional access lets these checks still run when obj is null, passing null
        // as the checked value instead of failing.
        Check(result, Conditions.IsRequired<string>(), obj?.Ident, "Ident", "L'identifiant (GUID) est obligatoire");
        Check(result, Conditions.IsRequired<string>(), obj?.Name, "Nom", "Le nom est obligatoire");
    }
}
