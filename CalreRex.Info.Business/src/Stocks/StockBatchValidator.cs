/*
 * Validates a stock batch before it is saved. Code, label and short label are required, and nature
 * must be a defined StockNature value. The code is checked against existing plotstk rows only when
 * no previous object was given, so an update is not rejected for finding its own row. Every check
 * adds to the same result rather than stopping at the first failure.
 */
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Info.Model.Stocks;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor;
using BriroDor.Base;
using BriroDor.Validation;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities;

namespace CalreRex.Info.Business.Stocks;

public class StockBatchValidator : AbstractAsyncValidator<StockBatchInfo>
{
    private IDalWrapper dal;
    /// <summary>
    /// The stored state before an update; null when the batch is new.
    /// </summary>
    private StockBatchInfo? previousObject;
    public StockBatchValidator(IDalWrapper dal, StockBatchInfo? previousObject)
    {
        this.dal = dal;
        this.previousObject = previousObject;
    }
    
    protected override async Task DoValidation(StockBatchInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Validation.Check(result, Conditions.IsRequired<string>(), obj.Code, nameof(obj.Code), "Le code est obligatoire");
        if (previousObject is null)
        {
            await Validation.CheckNotAsync(result,
                new DataExistsCondition<plotstk>(dal.Dal), new BatchPk { Code = obj.Code }, nameof(obj.Code),
                "Le lot existe déjà avec ce code");
        }
        Validation.Check(result, Conditions.IsRequired<string>(), obj.Label, nameof(obj.Label), "Le libellé est obligatoire");
        Validation.Check(result, Conditions.IsRequired<string>(), obj.ShortLabel, nameof(obj.ShortLabel), "Le libellé réduit est obligatoire");
        Validation.Check(result, Conditions.IsInEnum<StockNature>(), obj.Nature, nameof(obj.Nature), "La nature est invalide");
    }
}
