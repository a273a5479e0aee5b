/*
 * Accessor for one named property or field of a type, backed by the shared IntrospectionHelper for
 * that type.
 */
using System;

namespace Id.Common.Introspection.Expression;

public class FieldHolder : IAccessibleHolder
{
    private readonly IntrospectionHelper helper;
    private readonly string fieldName;

    public FieldHolder(Type tp, string field)
    {
        helper = IntrospectionHelper.GetIntrospectionHelper(tp);
        // Checking the name here makes a bad path fail when the expression is compiled, not on
        // every evaluation.
        if (!helper.HasProperty(field))
        {
            throw new ArgumentException("Field does not exist " + field);
        }

        fieldName = field;
    }

    public Object GetValue(Object target)
    {
        try
        {
            return helper.Get(target, fieldName);
        }
        catch (ReflectionException re)
        {
            // Reflection failures, such as a member with no usable getter, are rewrapped as
            // ExpressionException carrying the field name.
            throw new ExpressionException("Failed to retrieve field " + fieldName, re);
        }
    }

    public Type GetReturnType()
    {
        try
        {
            return helper.GetPropertyType(fieldName);
        }
        catch (ReflectionException re)
        {
            throw new ExpressionException("Failed to determine field type (" + fieldName + ")", re);
        }
    }
}
