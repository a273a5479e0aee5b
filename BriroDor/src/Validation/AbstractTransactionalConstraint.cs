using System;
using Id.Common.Meta;
using Id.Common.Validation;
using BriroDor.Base;

namespace BriroDor.Validation
{
    /// <summary>
    /// This constraint is used for constraint checked against database 
    /// because we need the IDal for these constraints.
    /// This consraint is executed in a transaction
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class AbstractTransactionalConstraint<T> : AbstractConstraint<T>, ITransactionalConstraint<T>
    {
        /// <summary>
        /// Create a new transactionel constraint for field with its corresponding error message
        /// </summary>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        protected AbstractTransactionalConstraint(String msg) : this(null, msg)
        {
        }

        /// <summary>
        /// Create a new transactionel constraint with a field with it corresponding error message
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        protected AbstractTransactionalConstraint(String field, String msg) : base(field, msg)
        { 
        }

        /// <summary>
        /// Create a new transactionel constraint with a field with it corresponding error message
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        protected AbstractTransactionalConstraint(Field field, String msg) : base(field, msg)
        { 
        }

        /// <summary>
        /// Create a new transactionel constraint with a field with it corresponding error message
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        protected AbstractTransactionalConstraint(String field, String msg, FailureLevel level) : base(field, msg, level)
        { 
        }

        /// <summary>
        /// Create a new transactionel constraint with a field with it corresponding error message
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        protected AbstractTransactionalConstraint(Field field, String msg, FailureLevel level) : base(field, msg, level)
        { 
        }

        /// <summary>
        /// For transactional constaint you must use DoValidation or DoValidationAsync method with IDal as argument
        /// This method will always throw a ValidationException
        /// </summary>
        public override bool DoValidation(T obj, ValidationContext context)
        {
            // Transactional constraints need a dal to query the database, so reaching this
            // overload means the caller used the plain validator path; failing loudly keeps the
            // check from being skipped without notice.
            throw new ValidationException("simple DoValidation should not be runned for a transaction constraint");
        }

        /// <summary>
        /// Method to be executed to check the validity of the constraint
        /// </summary>
        /// <param name="obj">The updated object</param>
        /// <param name="context">the validation context with result and state information</param>
        public abstract bool DoValidation(T obj, ValidationContext context, ILanteNiaDal dal);

    }
}
