/*
 * A constraint that tests a value supplied at construction instead of reading it from the
 * validated object. The field name only labels failures and lets a validator select the constraint
 * by name. The constructors forward to the two that store fieldValue, defaulting the message to
 * empty and the level to Error.
 */
using Id.Common.Introspection;
using Id.Common.Meta;
using Id.Common.Condition;

namespace Id.Common.Validation;

/// <summary>
/// Handles of data field validation constraints.
/// </summary>
/// <typeparam name="T">The type of object to validate</typeparam>
public class SimpleFieldConstraint<T, FieldType> : AbstractFieldConstraint<T, FieldType>
{
    /// <summary>
    /// Set once by the constructors and not changed afterwards.
    /// </summary>
    private FieldType fieldValue;

    public SimpleFieldConstraint(Field field, FieldType fieldValue, IEvaluable<FieldType> cond)
        : this(field.Name, fieldValue, cond, "", FailureLevel.Error)
    {

    }

    public SimpleFieldConstraint(string fieldName, FieldType fieldValue, IEvaluable<FieldType> cond)
        : this(fieldName, fieldValue, cond, "", FailureLevel.Error)
    {

    }

    public SimpleFieldConstraint(Field field, FieldType fieldValue, IEvaluable<FieldType> cond, FailureLevel lvl)
        : this(field.Name, fieldValue, cond, lvl)
    {

    }

    public SimpleFieldConstraint(string field, FieldType fieldValue, IEvaluable<FieldType> cond, FailureLevel lvl)
        : base(field, cond, lvl)
    {
        this.fieldValue = fieldValue;
    }

    public SimpleFieldConstraint(Field field, FieldType fieldValue, IEvaluable<FieldType> cond, string msg)
        : this(field.Name, fieldValue, cond, msg, FailureLevel.Error)
    {

    }

    public SimpleFieldConstraint(string field, FieldType fieldValue, IEvaluable<FieldType> cond, string msg)
        : this(field, fieldValue, cond, msg, FailureLevel.Error)
    {

    }

    public SimpleFieldConstraint(Field field, FieldType fieldValue, IEvaluable<FieldType> cond, string msg, FailureLevel lvl)
        : this(field.Name, fieldValue, cond, msg, lvl)
    {
    }

    public SimpleFieldConstraint(string field, FieldType fieldValue, IEvaluable<FieldType> cond, string msg, FailureLevel lvl)
        : base(field, cond, msg, lvl)
    {
        this.fieldValue = fieldValue;
    }

    /// <summary>
    /// The object is ignored, so every validation sees the same value. For example, new
    /// SimpleFieldConstraint&lt;Order, int&gt;("qty", 0, cond) evaluates cond on 0 for any Order,
    /// and a failure reports 0 under "qty".
    /// </summary>
    protected override FieldType GetValueToValidate(T obj)
    {
        return this.fieldValue;
    }
}
