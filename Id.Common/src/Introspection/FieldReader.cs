/*
 * Reads one named member of an object through a stored getter method and can render the value as a
 * string through FormatterConverter. A null getter marks the member as unreadable: Get and
 * GetPropertyType then throw ReflectionException instead of returning a value.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Id.Common.Introspection;

internal sealed class FieldReader
{
    private readonly string fieldName;
    private readonly MethodInfo readMethod;
    private readonly FormatterConverter converter;

    public FieldReader(string name, MethodInfo method)
    {
        fieldName = name;
        readMethod = method;
        converter = new FormatterConverter();
    }

    public Object Get(Object instance)
    {
        object val;

        if (null != readMethod)
        {
            try
            {
                val = readMethod.Invoke(instance, []);
            }
            catch (TargetInvocationException te)
            {
                // Exceptions thrown inside the getter arrive wrapped in TargetInvocationException
                // and are kept as the inner exception.
                throw new ReflectionException("Method thrown an exception", te);
            }
            catch (Exception e)
            {
                throw new ReflectionException("Failed to get property " + fieldName, e);
            }
        }
        else
        {
            throw new ReflectionException("Property " + fieldName + " is not readable");
        }
        return val;
    }

    public string GetProperty(Object instance)
    {
        var val = Get(instance);
        // FormatterConverter.ToString converts the value using the invariant culture, not the
        // current one.
        return converter.ToString(val);
    }

    public bool HasReadMethod()
    {
        return null != readMethod;
    }

    public Type GetPropertyType()
    {
        if (null != readMethod)
        {
            return readMethod.ReturnType;
        }
        throw new ReflectionException("Property " + fieldName + " is not readable, property type can't be determined");
    }
}
