using Id.Common.Meta;
using System.Text.Json.Serialization;

namespace Id.Common.Validation;

/// <summary>
/// This the base class of data validation constraints.
/// </summary>
/// <typeparam name="T">The type of object to validate</typeparam>
public abstract class AbstractConstraint<T> : IConstraint<T>
{
    /// <summary>
    /// Gets the failure level.
    /// </summary>
    public FailureLevel Level { get; protected set; }

    /// <summary>
    /// Gets or sets the message that will be fired if the constraint is not respected
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// Gets the field name
    /// </summary>
    public string FieldName { get; protected set; }

    /// <summary>
    /// Constructs a failure from a given value.
    /// </summary>
    /// <param name="value">The value</param>
    /// <returns>The created ValidationFailure object.</returns>
    protected ValidationFailure CreateFailure(string value) => new ValidationFailure(FieldName, value, Message, Level);

    /// <summary>
    /// Constructor with field name injection.
    /// </summary>
    /// <param name="field">The field name</param>
    /// <param name="msg">The message.</param>
    protected AbstractConstraint(string field, string msg)
        : this(field, msg, FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor with field name injection.
    /// </summary>
    /// <param name="field">The field object</param>
    /// <param name="msg">The message.</param>
    protected AbstractConstraint(Field field, string msg)
        : this(field.Name, msg, FailureLevel.Error)
    {

    }

    /// <summary>
    /// Constructor with field name injection.
    /// </summary>
    /// <param name="field">The field</param>
    /// <param name="msg">The message.</param>
    protected AbstractConstraint(Field field, string msg, FailureLevel lvl)
        : this(field.Name, msg, lvl)
    {

    }

    /// <summary>
    /// Constructor with field name injection.
    /// </summary>
    /// <param name="field">The field name</param>
    /// <param name="msg">The message.</param>
    protected AbstractConstraint(string field, string msg, FailureLevel lvl)
    {
        // A null message is rejected, but an empty one is allowed and used by the shorter
        // overloads; a null field name is accepted.
        if (msg is null) throw new System.ArgumentNullException(nameof(msg), "Message cannot be null");

        // Derived constructors may validate the field name after this assignment has already run.
        FieldName = field;
        Message = msg;
        Level = lvl;
    }


    /// <summary>
    /// Must check that the given val respect the constraint.
    /// Returns true if the constraint is respected.
    /// </summary>
    /// <param name="val">The value to check</param>
    /// <returns>True if the constraint is respected, false else.</returns>
    public abstract bool DoValidation(T val, ValidationContext context);
}
