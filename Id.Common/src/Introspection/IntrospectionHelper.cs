/*
 * Builds and caches, per type, a map from member names to PropertyHolder objects that read and
 * write values by name, plus two maps between member names and their serialized names. Helpers are
 * created on first request under a lock and reused for the life of the process, so each type is
 * scanned once. The constructor walks the type and all its base types, registering properties and
 * fields that have a usable getter or setter method; the instance methods then look up a holder by
 * name and delegate to it, throwing NoSuchPropertyException for unknown names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Id.Common.Text;

namespace Id.Common.Introspection;

public sealed class IntrospectionHelper
{
    /// <summary>
    /// Process-wide cache keyed by type; it is read and written only inside the lock on __lock.
    /// </summary>
    private static readonly System.Collections.Generic.IDictionary<Type, IntrospectionHelper> helpers;
    private static object __lock = new object();

    private Type clazz;
    /// <summary>
    /// Member name to holder; the first definition met while walking up from the most derived type
    /// wins.
    /// </summary>
    private IDictionary<string, PropertyHolder> properties;
    /// <summary>
    /// Serialized name, from JsonPropertyName or DataMember, to member name.
    /// </summary>
    private IDictionary<string, string> propertiesDataMember;
    /// <summary>
    /// Member name to serialized name, the reverse of propertiesDataMember.
    /// </summary>
    private IDictionary<string, string> dataMemberProperties;

    static IntrospectionHelper()
    {
        helpers = new Dictionary<Type, IntrospectionHelper>();
    }

    public static IntrospectionHelper GetIntrospectionHelper(Type tp)
    {
        lock (__lock)
        {
            IntrospectionHelper helper = null;
            if (!helpers.TryGetValue(tp, out helper))
            {
                helper = new IntrospectionHelper(tp);
                helpers.Add(tp, helper);
            }
            return helper;
        }
    }

    private IntrospectionHelper(Type cls)
    {
        clazz = cls;
        properties = new Dictionary<string, PropertyHolder>();
        propertiesDataMember = new Dictionary<string, string>();
        dataMemberProperties = new Dictionary<string, string>();

        // Non-public members are enumerated too, but CreatePropertyHolder only accepts public
        // accessor methods, so a private member gets a holder only when a public method matching
        // its name exists.
        var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        var tp = cls;
        // Existing keys are never replaced, so a name redeclared in a derived class keeps the
        // derived holder and serialized name.
        while (null != tp)
        {
            var curprops = tp.GetProperties(flags);
            foreach (var prop in curprops)
            {
                var propname = prop.Name;
                if (!properties.ContainsKey(propname))
                {
                    var ph = CreatePropertyHolder(propname, tp);
                    if (ph != null)
                    {
                        properties.Add(propname, ph);
                    }
                }

                var jsonAttr = prop.GetCustomAttribute<System.Text.Json.Serialization.JsonPropertyNameAttribute>();
                var dmAttr = prop.GetCustomAttribute<DataMemberAttribute>();
                // JsonPropertyName takes precedence over DataMember when both are present; a
                // property with neither stays out of the two name maps.
                var name = jsonAttr?.Name ?? dmAttr?.Name;
                if (name != null)
                {
                    if (!propertiesDataMember.ContainsKey(name))
                    {
                        propertiesDataMember.Add(name, propname);
                    }
                    if (!dataMemberProperties.ContainsKey(propname))
                    {
                        dataMemberProperties.Add(propname, name);
                    }
                }
            }

            var curfields = tp.GetFields(flags);
            foreach (var field in curfields)
            {
                var fieldname = field.Name;
                // Names starting with '<' cannot be C# identifiers and are skipped, and a field
                // already covered by a property of the same name keeps that property's holder.
                if (fieldname.StartsWith("<") || properties.ContainsKey(fieldname))
                {
                    continue;
                }
                var hld = CreatePropertyHolder(fieldname, tp);
                if (hld != null)
                {
                    properties.Add(fieldname, hld);
                }
            }

            tp = tp.BaseType;
        }
    }

    /// <summary>
    /// Getter candidates are get_&lt;name&gt;, then Is&lt;tail&gt;, then Get&lt;tail&gt;, each
    /// public and parameterless, where tail is the name passed through StringUtilities.Capitalize.
    /// Setters are set_&lt;name&gt; plus every public one-argument Set&lt;tail&gt;, so overloads
    /// for several argument types are all kept and later tried in that order.
    /// </summary>
    private PropertyHolder? CreatePropertyHolder(string field, Type cls)
    {
        var flags = BindingFlags.Public | BindingFlags.Instance;
        var tail = StringUtilities.Capitalize(field);

        MethodInfo getter = null;
        getter = cls.GetMethod("get_" + field, flags, null, Type.EmptyTypes, null);

        if (null == getter)
        {
            // Java - is<Name>() & get<Name>()
            getter = cls.GetMethod("Is" + tail, flags, null, Type.EmptyTypes, null);
            if (null == getter)
            {
                getter = cls.GetMethod("Get" + tail, flags, null, Type.EmptyTypes, null);
            }
        }

        IList<MethodInfo> setters = new List<MethodInfo>();
        MethodInfo prop = null;

        // Net - get_{name} & set_{name}
        prop = cls.GetMethod("set_" + field, flags);
        if (null != prop)
        {
            setters.Add(prop);
        }

        // Java - Set<Name>(arg)
        string checkName = "Set" + tail;
        var methods = cls.GetMethods(flags);
        foreach (var method in methods)
        {
            if (method.Name.Equals(checkName) && (1 == method.GetParameters().Length))
            {
                setters.Add(method);
            }
        }

        // Returning null keeps members that nothing can read or write out of the properties map,
        // so HasProperty reports false for them.
        if (null == getter && (null == setters || 0 == setters.Count))
        {
            // No code to proceed
            return null;
        }

        return new PropertyHolder(field, getter, setters);
    }

    private PropertyHolder GetHolder(string property)
    {
        PropertyHolder holder = null;
        try
        {
            // The indexer's KeyNotFoundException is translated so callers see a
            // NoSuchPropertyException naming the type.
            holder = properties[property];
        }
        catch (KeyNotFoundException knfe)
        {
            throw new NoSuchPropertyException("Property " + property + " does not exist in " + clazz.FullName, knfe);
        }
        return holder;
    }

    public bool HasProperty(string property)
    {
        return properties.ContainsKey(property);
    }

    public Object Get(Object instance, string property)
    {
        return GetHolder(property).Get(instance);
    }

    public void Set(Object instance, string property, Object val)
    {
        GetHolder(property).Set(instance, val);
    }

    public string GetProperty(Object instance, string property)
    {
        return GetHolder(property).GetProperty(instance);
    }

    public void SetProperty(Object instance, string property, string val)
    {
        GetHolder(property).SetProperty(instance, val);
    }

    public Type GetPropertyType(string property)
    {
        return GetHolder(property).GetPropertyType();
    }

    public bool IsPropertyReadable(string property)
    {
        return GetHolder(property).IsReadable();
    }

    public bool IsPropertyWriteable(string property)
    {
        return GetHolder(property).IsWriteable();
    }

    /// <summary>
    /// Returns a new list, so callers may change it without touching the cached map.
    /// </summary>
    public IList<string> GetFieldNames()
    {
        var set = new List<string>();
        var keys = this.properties.Keys;

        foreach (var key in keys)
        {
            set.Add(key);
        }
        return set;
    }

    /// <summary>
    /// Accepts either a serialized or a member name, serialized names checked first; e.g. with
    /// [JsonPropertyName("user_id")] on UserId, both "user_id" and "UserId" return "UserId".
    /// </summary>
    public string GetAssociatedPropertyName(string dmName)
    {
        if (propertiesDataMember.ContainsKey(dmName))
        {
            return propertiesDataMember[dmName];
        }
        else if (properties.ContainsKey(dmName))
        {
            return dmName;
        }
        throw new NoSuchPropertyException("Property " + dmName + " does not exist in " + clazz.FullName);
    }

    /// <summary>
    /// Inverse lookup: a member with a serialized name returns that name, any other known member
    /// returns its own name.
    /// </summary>
    public string GetDataMemberName(string property)
    {
        if (dataMemberProperties.ContainsKey(property))
        {
            return dataMemberProperties[property];
        }
        if (properties.ContainsKey(property))
        {
            return property;
        }
        throw new NoSuchPropertyException("No data member or property " + property + " exists in " + clazz.FullName);
    }
}
