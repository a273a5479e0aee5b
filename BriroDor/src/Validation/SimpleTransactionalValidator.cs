using Id.Common.Validation;
using BriroDor.Base;

namespace BriroDor.Validation
{
    /// <summary>
    /// This validator is used when we need to check if some fields are valide against database.
    /// We use a IDal to allow query and check constraint.
    /// This validator can also check simple constraint.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SimpleTransactionalValidator<T> : SimpleValidator<T>, ITransactionalValidator<T>
    {
        /// <summary>
        /// Test a content of a field w.r.t. constraint set ({<see cref="IConstraint"/>) set in the current validator
        /// </summary>
        /// <param name="instance">The object to be validated</param>
        /// <param name="field">The field linked to the content to be validated</param>
        /// <param name="result">The result containing the occured validation failures</param>
        public bool ValidateField(T instance, string field, ValidationResult result, ILanteNiaDal dal)
        {
            // Only constraints whose FieldName equals field are run; a null field runs all of
            // them.
            return DoValidate(instance, field, result, dal);
        }

        /// <summary>
        /// Validate an object w.r.t. constraint set ({<B>IConstraint</B>}) set in the current validator
        /// </summary>
        /// <param name="instance">The object to be validated</param>
        /// <param name="result">The result containing the occured validation failures</param>
        /// <returns>A boolean telling if the validation is completed w.r.t. the set of constraint</returns>
        public bool Validate(T instance, ValidationResult result, ILanteNiaDal dal)
        {
            return DoValidate(instance, null, result, dal);
        }

        /// <summary>
        /// Perform the validation w.r.t. the specified field if present otherwise for all fields
        /// </summary>
        /// <param name="instance">The object to be validated</param>
        /// <param name="fieldName">The field in charge of check the content if the validation</param>
        /// <param name="result">The result containing the occured validation failures</param>
        /// <returns></returns>
        private bool DoValidate(T instance, string fieldName, ValidationResult result, ILanteNiaDal dal)
        {
            // A new context is made per call but shares the caller's result, so failures add up
            // across calls.
            ValidationContext context = new ValidationContext();
            context.Result = result;

            // Before and after events fire even when no constraint matches the field.
            CallBeforeValidation(new ValidationEventArgs(context));

            int cnt = 0;
            bool res = true;
            foreach (var c in this.constraints)
            {
                if ((fieldName == null || fieldName.Equals(c.FieldName)))
                {
                    bool constraintValid;
                    var trC = c as ITransactionalConstraint<T>;
                    // Transactional constraints get the dal; plain ones use the simple overload,
                    // since calling the simple overload on a transactional constraint throws.
                    if(trC != null)
                    {
                        constraintValid = trC.DoValidation(instance, context, dal);
                    }
                    else
                    {
                        constraintValid = c.DoValidation(instance, context);
                    }

                    if (!constraintValid)
                    {
                        res = false;
                        // Counts failing constraints, not failure entries; once MaxFailures is
                        // reached the remaining constraints are skipped.
                        if (++cnt >= MaxFailures)
                            break;
                    }
                }
            }

            CallAfterValidation(new ValidationEventArgs(context));

            return res;
        }
    }
}
