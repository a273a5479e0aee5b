/*
 * Validates an ingredient before it is saved: code, label and family must be filled, and a filled
 * family code must match an existing ingredient family record. Each check adds its failure to the
 * shared result instead of stopping, so one run can report several messages at once.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using System.Threading;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product.Ingredients;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Product.Ingredients;

public class IngredientInfoValidator : AbstractAsyncValidator<IngredientInfo>
{
    private IDalCuverie dal;
    private IngredientInfo previousObject;

    /// <summary>
    /// previousObject may be null, since the worker passes it through a null-conditional on the
    /// update context.
    /// </summary>
    public IngredientInfoValidator(IDalCuverie dal, IngredientInfo previousObject)
    {
        this.dal = dal;
        this.previousObject = previousObject;
    }

    #region Overrides of Validators<IngredientInfo>

    protected override async Task DoValidation(IngredientInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Validation.Check(result,
            Conditions.IsRequired<string>(), () => obj.Code, "Le code est obligatoire");
        Validation.Check(result,
            Conditions.IsRequired<string>(), () => obj.Label, "Le libellé est obligatoire");
        Validation.Check(result,
            Conditions.IsRequired<string>(), () => obj.Family, "La famille est obligatoire");
        // The existence lookup runs only for a non-empty family, so a blank family reports just
        // the required-field message, not a second one.
        if (!string.IsNullOrEmpty(obj.Family))
        {
            Validation.Check(result,
                new DataExistsCondition<tabled>(dal.Dal, () => ManagerFactory.GetManager<IIngredientFamilyManager>()),
                new IngredientFamilyPk {Code = obj.Family}, "Famille", "Le code famille n'existe pas");
        }
    }

    #endregion
}
