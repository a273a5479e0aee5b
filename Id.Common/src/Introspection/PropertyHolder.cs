/*
 * Groups the getter and every candidate setter for one member name. Reads go to the single
 * FieldReader; writes try each FieldWriter in the order the setters were given and stop at the
 * first that accepts the value, so a member with overloaded setters uses the first whose parameter
 * fits.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Id.Common.Introspection;

public sealed class PropertyHolder
{
    public string FieldName { get; private set; }

    private FieldReader reader;
    private IList<FieldWriter> writers;

    public PropertyHolder(string f, MethodInfo getter, IList<MethodInfo> setters)
    {
        FieldName = f;
        // A reader is created even when getter is null; IsReadable then reports false and reads
        // throw.
        reader = new FieldReader(f, getter);
        writers = new List<FieldWriter>();
        if (null != setters && setters.Count > 0)
        {
            foreach (var setter in setters)
            {
                writers.Add(new FieldWriter(f, setter));
            }
        }
    }

    public bool IsReadable()
    {
        return reader.HasReadMethod();
    }

    public bool IsWriteable()
    {
        return writers.Count > 0;
    }

    public Object Get(Object instance)
    {
        return reader.Get(instance);
    }

    public Type GetPropertyType()
    {
        return reader.GetPropertyType();
    }

    public string GetProperty(Object instance)
    {
        return reader.GetProperty(instance);
    }

    /// <summary>
    /// E.g. with SetCount(int) and SetCount(string) as writers, passing "5" fails the int setter's
    /// argument check and lands on the string one; with no writers at all it throws at once.
    /// </summary>
    public void Set(Object instance, Object val)
    {
        foreach (var writer in writers)
        {
            if (writer.TrySet(instance, val))
            {
                return;
            }
        }

        // Couldn't set the property using any writers
        throw new ReflectionException("No appropriate setter method for " + instance.GetType().FullName);
    }

    /// <summary>
    /// Each writer converts the text to its own parameter type before trying its setter.
    /// </summary>
    public void SetProperty(Object instance, string val)
    {
        foreach (var writer in writers)
        {
            if (writer.TrySetProperty(instance, val))
            {
                return;
            }
        }
        // Couldn't set the property using any writers
        throw new ReflectionException("No appropriate setter method for " + instance.GetType().FullName);
    }
}
