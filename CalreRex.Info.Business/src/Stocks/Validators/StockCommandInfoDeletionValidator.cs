using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Stocks.Command;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Validation;
using System.Diagnostics.CodeAnalysis;
using CalreRex.Data.Entities;

namespace CalreRex.Info.Business.Stocks.Validators;

/// <summary>
/// Validateur pour la suppression des commandes de stock
/// </summary>
internal class StockCommandInfoDeletionValidator(IDalApports dal) : AbstractAsyncValidator<StockCommandInfo>
{
    /// <summary>
    /// Valide l'objet fourni
    /// </summary>
    /// <param name="obj">L'objet à valider</param>
    /// <param name="result">L'objet de résultat de validation</param>
    /// <param name="cancellationToken">Token d'annulation</param>
    protected override Task DoValidation(StockCommandInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        // Only the state blocks deletion. Any order that is not validated may be deleted, whatever
        // its other data.
        Id.Common.Validation.Validation.CheckNot(result, Conditions.IsEqualTo(CommandState.Validated), () => obj.State, "La commande est validée");
        return Task.CompletedTask;
    }
}
