/*
 * Reflection helpers that search a type and its base types for public instance methods by name and
 * parameter count, test a type for an attribute, and fill an object's members from a dictionary of
 * strings. Searches run from the most derived type upward and look only at the methods declared on
 * each level, so a method redeclared in a derived class is found before the base version.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Id.Common.Introspection;

public static class IntrospectionUtils
{
    public static MethodInfo FindMethod(Type tp, string name, uint nparams)
    {
        return FindMethod(tp, name, nparams, null);
    }

    /// <summary>
    /// With prms null only the parameter count is compared; otherwise each parameter type must
    /// equal the given type exactly, with no allowance for subclasses or conversions.
    /// </summary>
    public static MethodInfo FindMethod(Type tp, string name, uint nparams, Type[] prms)
    {
        var meth = SearchMethod(tp, name, nparams, prms);
        if (null == meth)
        {
            throw new NoSuchMethodException("No such method " + name + " with " + nparams + " matching arguments");
        }

        return meth;
    }

    private static MethodInfo SearchMethod(Type tp, string name, uint nparams, Type[] prms)
    {
        var curType = tp;
        while (curType != null)
        {
            var methods = GetDeclaredPublicMethods(curType);
            foreach (var m in methods)
            {
                if (m.Name.Equals(name) && !m.IsStatic)
                {
                    var mprms = m.GetParameters();
                    if (mprms.Length == nparams)
                    {
                        if (null == prms)
                        {
                            return m;
                        }
                        // Check arguments
                        var matched = true;
                        // When given, prms must hold at least nparams entries; e.g. FindMethod(t,
                        // "Add", 1, new[] { typeof(int) }) skips Add(long) and returns Add(int).
                        for (var i = 0; i < nparams; ++i)
                        {
                            if (!mprms[i].ParameterType.Equals(prms[i]))
                            {
                                matched = false;
                                break;
                            }
                        }
                        if (matched)
                        {
                            return m;
                        }
                    }
                }
            }
            curType = curType.BaseType;
        }
        return null;
    }

    /// <summary>
    /// Collects every match instead of the first, so an override and the base method it overrides
    /// both appear, derived one first.
    /// </summary>
    public static IList<MethodInfo> FindAllMethods(Type tp, string name, int nparams)
    {
        var match = new List<MethodInfo>();
        var currentType = tp;

        while (null != currentType)
        {
            var methods = GetDeclaredPublicMethods(currentType);
            foreach (var m in methods)
            {
                if ((m.Name.Equals(name)) && (!m.IsStatic) && (m.GetParameters().Length == nparams))
                {
                    match.Add(m);
                }
            }
            currentType = currentType.BaseType;
        }

        return match;
    }

    public static IList<MethodInfo> GetDeclaredPublicMethods(Type tp)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
        var meths = tp.GetMethods(flags);

        return new List<MethodInfo>(meths);
    }

    /// <summary>
    /// Attribute types are compared exactly, so an attribute subclassing attr does not count as a
    /// match.
    /// </summary>
    public static bool IsAnnotated(Type tp, Type attr)
    {
        var attrs = Attribute.GetCustomAttributes(tp);
        foreach (var a in attrs)
        {
            if (a.GetType().Equals(attr))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Keys may be serialized or member names, and each value goes through SetProperty's string
    /// conversion. The helper is chosen from the static type Tp, not obj's runtime type, and an
    /// unknown key throws NoSuchPropertyException after the earlier keys have already been applied.
    /// </summary>
    public static void PatchObject<Tp>(Tp  obj, IDictionary<string, string> values) where Tp: class
    {
        var helper = IntrospectionHelper.GetIntrospectionHelper(typeof(Tp));
        foreach (var kvp in values)
        {
            var prop = helper.GetAssociatedPropertyName(kvp.Key);
            helper.SetProperty(obj, prop, kvp.Value);
        }
    }
}
