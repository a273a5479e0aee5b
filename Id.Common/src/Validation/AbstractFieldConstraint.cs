using Id.Common.Condition;
using Id.Common.Introspection;
using Id.Common.Meta;

namespace Id.Common.Validation;

/// <summary>
/// Handles of data validation constraints.
/// </summary>
/// <typeparam name="T">The type of object to validate</typeparam>
public abstract class AbstractFieldConstraint<T, FieldType> : AbstractConstraint<T>
{
    /// <summary>
    /// Gets the condition that the field value must respect.
    /// </summary>
    public IEvaluable<FieldType> Condition { get; protected set; }

    /// <summary>
    /// Defaults to an empty message and Error level.
    /// </summary>
    protected AbstractFieldConstraint(string field, IEvaluable<FieldType> cond)
        : this(field, cond, "", FailureLevel.Error)
    {
    }

    protected AbstractFieldConstraint(string field, IEvaluable<FieldType> cond, string msg)
        : this(field, cond, msg, FailureLevel.Error)
    {
    }

    protected AbstractFieldConstraint(string field, IEvaluable<FieldType> cond, FailureLevel lvl)
        : this(field, cond, "", lvl)
    {
    }

    /// <summary>
    /// Base constructor runs first, so a null message is reported before a null condition or empty
    /// field.
    /// </summary>
    protected AbstractFieldConstraint(string field, IEvaluable<FieldType> cond, string msg, FailureLevel lvl)
        : base(field, msg, lvl)
    {
        if (cond == null)
            throw new System.ArgumentNullException(nameof(cond), "Condition object must be specified");
        // Field constraints need a name, unlike custom constraints, which pass null to the base.
        if (string.IsNullOrEmpty(field))
            throw new System.ArgumentException("Field name must be specified");

        this.Condition = cond;
    }

    /// <summary>
    /// Must check that the given val respect the constraint.
    /// Returns true if the constraint is respected.
    /// </summary>
    /// <param name="val">The value to check</param>
    /// <returns>True if the constraint is respected, false else.</returns>
    public override bool DoValidation(T val, ValidationContext context)
    {
        // Subclasses decide where the value comes from: reflection or a stored value.
        FieldType value = this.GetValueToValidate(val);
        if (!this.Condition.Evaluate(value))
        {
            // The failure carries this constraint's level, unlike the Check helpers which use the
            // default.
            context.Result.AddFailure(new ValidationFailure(FieldName, value, Message, Level));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Must find the value to check.
    /// </summary>
    /// <param name="obj">The object to validate</param>
    /// <returns>The value to check</returns>
    protected abstract FieldType GetValueToValidate(T obj);
}
