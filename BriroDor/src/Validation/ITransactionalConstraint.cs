/*
 * Constraint whose DoValidation also receives an ILanteNiaDal alongside the object and the
 * ValidationContext.
 */
using Id.Common.Validation;
using BriroDor.Base;

namespace BriroDor.Validation
{
    public interface ITransactionalConstraint<T> : IConstraint<T>
    {
        bool DoValidation(T obj, ValidationContext context, ILanteNiaDal dal);
    }
}
