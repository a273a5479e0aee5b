namespace Id.Common.Validation;

/// <summary>
/// Allows to create a constraint thanks to a custom function.
/// </summary>
/// <typeparam name="T">The type that the constraint must contain</typeparam>
public class CustomConstraint<T> : AbstractConstraint<T>
{
    /// <summary>
    /// Returns true when the object satisfies the constraint.
    /// </summary>
    public delegate bool ConstraintDelegate(T obj);

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    public CustomConstraint(ConstraintDelegate ctr)
        : this(ctr, "", FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="msg">The error message</param>
    public CustomConstraint(ConstraintDelegate ctr, string msg)
        : this(ctr, msg, FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="level">The failure level</param>
    public CustomConstraint(ConstraintDelegate ctr, FailureLevel level)
        : this(ctr, "", level)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="msg">The error message</param>
    /// <param name="level">The failure level</param>
    public CustomConstraint(ConstraintDelegate ctr, string msg, FailureLevel level)
        : base(null, msg, level)
    {
        // Checked after the base constructor, so a null message is reported first.
        if (ctr is null)
        {
            throw new System.ArgumentNullException(nameof(ctr), "Constraint delegate cannot be null");
        }

        this.constraint = ctr;
    }

    /// <summary>
    /// Check that the constraint is respected.
    /// </summary>
    public override bool DoValidation(T val, ValidationContext context)
    {
        // The delegate gets the whole object, not a field value.
        var res = this.constraint(val);
        if (!res)
        {
            // No field name or value is recorded, because the constraint is not tied to one field.
            context.Result.AddFailure(new ValidationFailure("", null, Message, Level));
        }
        return res;
    }

    private ConstraintDelegate constraint;
}
