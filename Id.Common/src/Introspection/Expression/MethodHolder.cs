/*
 * Accessor that calls one public parameterless instance method, found on the type or its base
 * types.
 */
using Id.Common.Introspection;
using System;
using System.Reflection;

namespace Id.Common.Introspection.Expression;

public class MethodHolder : IAccessibleHolder
{
    private readonly MethodInfo method;

    public MethodHolder(Type tp, string methName)
    {
        try
        {
            // The first match, searching the declared type before its bases, is kept for all later
            // calls.
            method = IntrospectionUtils.FindMethod(tp, methName, 0);
        }
        catch (NoSuchMethodException nsme)
        {
            throw new ArgumentException("Can't find method " + methName + " in " + tp.FullName, nsme);
        }
    }

    public Object GetValue(Object target)
    {
        try
        {
            return method.Invoke(target, []);
        }
        catch (Exception e)
        {
            // Every failure, including exceptions thrown by the method itself, surfaces as
            // ExpressionException.
            throw new ExpressionException("Failed while calling method " + method.Name, e);
        }
    }

    public Type GetReturnType()
    {
        return method.ReturnType;
    }
}
