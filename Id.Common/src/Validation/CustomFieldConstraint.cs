using System;
using Id.Common.Condition;
using Id.Common.Meta;

namespace Id.Common.Validation;

/// <summary>
/// Allows to create a constraint thanks to a custom function.
/// </summary>
/// <typeparam name="T">The type that the constraint must contain</typeparam>
public class CustomFieldConstraint<T> : AbstractConstraint<T>
{
    /// <summary>
    /// Returns true when the object satisfies the constraint.
    /// </summary>
    public delegate bool ConstraintDelegate(T obj);

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    public CustomFieldConstraint(ConstraintDelegate ctr)
        : this(ctr, "", "", FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="field">The constraint field name</param>
    /// <param name="msg">The error message</param>
    public CustomFieldConstraint(ConstraintDelegate ctr, string field, string msg)
        : this(ctr, field, msg, FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="field">The constraint field name</param>
    /// <param name="msg">The error message</param>
    public CustomFieldConstraint(ConstraintDelegate ctr, Field field, string msg)
        : this(ctr, field, msg, FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="level">The failure level</param>
    public CustomFieldConstraint(ConstraintDelegate ctr, FailureLevel level)
        : this(ctr, "", "", level)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="field">The constraint field name</param>
    /// <param name="msg">The error message</param>
    /// <param name="level">The failure level</param>
    public CustomFieldConstraint(ConstraintDelegate ctr, Field field, string msg, FailureLevel level)
        : this(ctr, field.Name, msg, level)
    {

    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="ctr">The constraint delegate</param>
    /// <param name="field">The constraint field name</param>
    /// <param name="msg">The error message</param>
    /// <param name="level">The failure level</param>
    public CustomFieldConstraint(ConstraintDelegate ctr, string field, string msg, FailureLevel level)
        : base(field, msg, level)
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
        // The delegate receives the whole object; the field name only serves to filter constraints
        // in field validation.
        var res = this.constraint(val);
        if (!res)
        {
            // The failure records the configured field name and a null value.
            context.Result.AddFailure(new ValidationFailure(FieldName, null, Message, Level));
        }
        return res;
    }

    private ConstraintDelegate constraint;
}
