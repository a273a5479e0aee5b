/*
 * A constraint that reads a named member from the validated object by introspection and tests it
 * with the condition. The Field overloads pass field.Name. Every overload defaults the message to
 * empty and the level to Error when they are omitted, and the base class rejects an empty name or
 * a null condition.
 */
using Id.Common.Introspection;
using Id.Common.Condition;
using Id.Common.Meta;

namespace Id.Common.Validation;

/// <summary>
/// Handles of data validation constraints.
/// </summary>
/// <typeparam name="T">The type of object to validate</typeparam>
public class FieldConstraint<T, FieldType> : AbstractFieldConstraint<T, FieldType>
{
    public FieldConstraint(Field field, IEvaluable<FieldType> cond)
        : this(field, cond, "", FailureLevel.Error)
    {

    }

    public FieldConstraint(string field, IEvaluable<FieldType> cond)
       : this(field, cond, "", FailureLevel.Error)
    {

    }

    public FieldConstraint(string field, IEvaluable<FieldType> cond, FailureLevel lvl)
        : base(field, cond, lvl)
    {

    }

    public FieldConstraint(Field field, IEvaluable<FieldType> cond, FailureLevel lvl)
        : base(field.Name, cond, lvl)
    {

    }

    public FieldConstraint(string field, IEvaluable<FieldType> cond, string msg)
        : this(field, cond, msg, FailureLevel.Error)
    {

    }

    public FieldConstraint(Field field, IEvaluable<FieldType> cond, string msg)
        : this(field, cond, msg, FailureLevel.Error)
    {

    }

    public FieldConstraint(Field field, IEvaluable<FieldType> cond, string msg, FailureLevel lvl)
        : base(field.Name, cond, msg, lvl)
    {
    }

    public FieldConstraint(string field, IEvaluable<FieldType> cond, string msg, FailureLevel lvl)
        : base(field, cond, msg, lvl)
    {

    }

    protected override FieldType GetValueToValidate(T obj)
    {
        try
        {
            // The lookup uses the runtime type of obj. A null obj throws before the lookup. A
            // value that cannot be cast to FieldType throws InvalidCastException, which the catch
            // below does not wrap.
            return (FieldType)IntrospectionHelper.GetIntrospectionHelper(obj.GetType()).Get(obj, this.FieldName);
        }
        catch (ReflectionException inner)
        {
            throw new ValidationException("Error while validating field " + this.FieldName, inner);
        }
    }
}
