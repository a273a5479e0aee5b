/*
 * Writes one named member through a single setter method taking one argument. Set wraps any
 * failure in ReflectionException, while TrySet and TrySetProperty report a mismatched argument or
 * a throwing setter as false, which lets PropertyHolder move on to its next setter.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Id.Common.Introspection;

internal sealed class FieldWriter
{
    private readonly string fieldName;
    private readonly MethodInfo writeMethod;
    private readonly FormatterConverter converter;

    public FieldWriter(string name, MethodInfo method)
    {
        fieldName = name;
        writeMethod = method;
        converter = new FormatterConverter();
    }

    public void Set(Object instance, Object val)
    {
        try
        {
            writeMethod.Invoke(instance, [val]);
        }
        catch (Exception e)
        {
            throw new ReflectionException("Failed to write property " + fieldName, e);
        }
    }
    public bool TrySet(Object instance, Object val)
    {
        try
        {
            writeMethod.Invoke(instance, [val]);
        }
        catch (ArgumentException)
        {
            return false;
        }
        catch (TargetInvocationException)
        {
            return false;
        }
        return true;
    }

    public bool TrySetProperty(Object instance, string val)
    {
        var parms = writeMethod.GetParameters();

        // The text is converted to the setter's parameter type before the call; e.g. "42" for an
        // int setter becomes 42.
        var propval = converter.Convert(val, parms[0].ParameterType);
        return TrySet(instance, propval);
    }
}
