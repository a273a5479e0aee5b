/*
 * Field validator whose ValidateField and Validate also take an ILanteNiaDal and a caller-supplied
 * ValidationResult, and return a bool.
 */
using Id.Common.Validation;
using BriroDor.Base;

namespace BriroDor.Validation
{
    public interface ITransactionalValidator<T> : IFieldValidator<T>
    {
        bool ValidateField(T instance, string field, ValidationResult result, ILanteNiaDal dal);
        bool Validate(T instance, ValidationResult result, ILanteNiaDal dal);
    }

}
