/*
 * Base async validator for tabled info objects. It requires both Code and Libelle and adds a
 * French message to the result for each one that is missing. Subclasses get the data access object
 * and an optional earlier version of the object as protected fields.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Model.Base;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Base;

public abstract class AbstractTabledValidator<T>(ILanteNiaDal dal, T previousObject = null)
    : AbstractAsyncValidator<T> where T : AbstractTabledInfo, new()
{
    protected ILanteNiaDal dal = dal;
    protected T previousObject = previousObject;
    
    protected override async Task DoValidation(T obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Validation.Check(result, Conditions.IsRequired(), () => obj.Code, "Le code est obligatoire");
        Validation.Check(result, Conditions.IsRequired(), () => obj.Libelle, "Le libellé est obligatoire");
    }
}
