using System;
using Id.Common.Meta;
using Id.Common.Validation;
using BriroDor.Base;

namespace BriroDor.Validation
{
    /// <summary>
    /// Constraint defined by a delegate
    /// </summary>
    public class CustomTransactionalConstraint<T> : AbstractTransactionalConstraint<T>
    {
        /// <summary>
        /// The delegate gets the object and the dal but not the validation context, so it can only
        /// answer pass or fail; recording the failure is done by DoValidation.
        /// </summary>
        public delegate bool ConstraintDelegate(T obj, ILanteNiaDal dal);

        private ConstraintDelegate constraint;

        /// <summary>
        /// Create a new transactionel constraint with custom method
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        public CustomTransactionalConstraint(ConstraintDelegate ctr) : this(ctr, "", "", FailureLevel.Error) { }

        /// <summary>
        /// Create a new transactionel constraint with custom method
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        public CustomTransactionalConstraint(ConstraintDelegate ctr, String field, String msg) : this(ctr, field, msg, FailureLevel.Error) { }

        /// <summary>
        /// Create a new transactionel constraint with custom method
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        public CustomTransactionalConstraint(ConstraintDelegate ctr, Field field, String msg) : this(ctr, field, msg, FailureLevel.Error) { }

        /// <summary>
        /// Create a new transactionel constraint with custom method
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        public CustomTransactionalConstraint(ConstraintDelegate ctr, FailureLevel level) : this(ctr, "", "", level) { }

        /// <summary>
        /// Create a new transactionel constraint with custom method
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        public CustomTransactionalConstraint(ConstraintDelegate ctr, Field field, String msg, FailureLevel level) : this(ctr, field.Name, msg, level) { }

        /// <summary>
        /// Create a new transactionel constraint with custom method
        /// </summary>
        /// <param name="field">The field linked to the constraint</param>
        /// <param name="msg">The message set in ValidationFailure when the constraint fails</param>
        public CustomTransactionalConstraint(ConstraintDelegate ctr, String field, String msg, FailureLevel level) : base(field, msg, level)
        {
            // Rejected here so a missing delegate shows up when the constraint is built rather
            // than as a null call during validation.
            if (ctr == null) { throw new ArgumentNullException(nameof(ctr), "Constraint delegate cannot be null"); }

            constraint = ctr;
        }

        /// <summary>
        /// Method to be executed to check the validity of the constraint
        /// </summary>
        /// <param name="obj">The updated object</param>
        /// <param name="context">the validation context with result and state information</param>
        public override Boolean DoValidation(T obj, ValidationContext context, ILanteNiaDal dal)
        {
            // The delegate runs on the caller's dal, so any query it makes takes part in whatever
            // transaction that dal has open.
            Boolean res = constraint(obj, dal);

            if (!res)
            {
                // The failure is added only when the delegate returns false; with the short
                // constructors the field name and message are empty strings.
                context.Result.AddFailure(new ValidationFailure(FieldName, null, Message, Level));
            }

            return res;
        }

    }
}
