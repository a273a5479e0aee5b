/*
 * Validates a sharing mode before it is saved, adding each failure to the ValidationResult. As
 * with property types, a null previousObj means a creation, where the code must be new, and a
 * non-null one means an update, where the previous code must exist. The type and its computation
 * object are required next, and the numbers inside the computation are checked according to
 * whether the share is a percentage or a rate.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Surfaces;
using CalreRex.Info.Model.Surfaces;
using Id.Common.Tools;
using BriroDor.Base;
using System.Threading.Tasks;
using Id.Common.Validation;
using System.Threading;
using Id.Common.Condition;
using Conditions = Id.Common.Condition.Conditions;

namespace CalreRex.Info.Business.Surfaces;

public class SharingModeValidator : AbstractAsyncValidator<SharingModeInfo>
{
    private IDalApports dal;
    private SharingModeInfo? previousObj;

    public SharingModeValidator(IDalApports dal, SharingModeInfo? previousObj)
    {
        this.dal = dal;
        this.previousObj = previousObj;
    }

    protected override async Task DoValidation(SharingModeInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsNotNull<SharingModeInfo>(), obj, nameof(SharingModeInfo), "L'objet SharingModeInfo ne peut pas être null");

        Check(result, Conditions.IsRequired<string>(), obj?.Code, "Code", "Le code du mode d'exploitation est obligatoire");
        ISharingModeManager manager = ManagerFactory.GetManager<ISharingModeManager>();
        // The database lookup runs in both modes, and only a creation turns a hit into a failure.
        bool exists = await manager.CheckIfExistsAsync(dal.Dal, new SharingModePk { Code = obj?.Code });
        if (previousObj == null && exists)
        {
            result.AddFailure(new ValidationFailure("Code", obj?.Code, "Le mode d'exploitation existe déjà"));
        }
        bool previousExists = await manager.CheckIfExistsAsync(dal.Dal, new SharingModePk { Code = previousObj?.Code });
        if (previousObj != null && !previousExists)
        {
            result.AddFailure(new ValidationFailure("Code", obj?.Code, "Le mode d'exploitation n'existe pas"));
        }

        Check(result, Conditions.IsRequired<SharingType>(), (obj?.Type).Value, "Type", "Le type de partage est obligatoire");
        Check(result, Conditions.IsInEnum<SharingType>(), (obj?.Type).Value, "Type", "Le type de partage n'est pas valide");

        Check(result, Conditions.IsRequired<SharingComputation>(), obj?.Computation, "Computation", "L'objet de répartition est obligatoire");

        if (obj?.Type != null)
        {
            switch (obj.Type)
            {
                case SharingType.Percent:
                    // Percent shares only need a strictly positive percentage, such as 33.33.
                    Check(result, Conditions.IsGreaterThan(0d), obj.Computation.Percentage, "Computation.Percentage", "Le pourcentage est obligatoire avec ce type de partage");
                    break;
                case SharingType.Rate:
                    // A rate must be a proper fraction, so Divider must exceed Dividend: 1/3
                    // passes, while 3/2 and 2/2 fail.
                    Check(result, Conditions.IsGreaterThan(obj.Computation.Dividend), obj.Computation.Divider, "Computation", "Le taux indiqué est incorrect");
                    // The other part's rate is checked the same way, and only when it is given.
                    if (obj.OtherPartComputation != null)
                    {
                        Check(result, Conditions.IsGreaterThan(obj.OtherPartComputation.Dividend), obj.OtherPartComputation.Divider, "OtherPartComputation", "Le taux indiqué est incorrect");
                    }
                    // Both terms must also be strictly positive, so 0/3 fails here even though it
                    // passes the fraction check.
                    Check(result, Conditions.IsGreaterThan(0), obj.Computation.Dividend, "Computation.Dividend", "Le taux doit être strictement supérieur à 0");
                    Check(result, Conditions.IsGreaterThan(0), obj.Computation.Divider, "Computation.Divider", "Le taux doit être strictement supérieur à 0");
                    Check(result, Conditions.IsGreaterThan(obj.Computation.Dividend), obj.Computation.Divider, "Computation", "Le taux indiqué est incorrect");
                    break;
                default:
                    break;
            }
        }
    }
}
