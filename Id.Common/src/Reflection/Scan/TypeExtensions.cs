/*
 * Reflection helpers that filter types: they test a type against several base types or namespaces,
 * and find which ancestor class or implemented interface of a type matches a given base type,
 * including open generic definitions. GetParentOfType uses GetAllBaseTypes to walk the class
 * chain.
 */
using System;
using System.Collections.Generic;

namespace Id.Common.Reflection.Scan
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Returns false for an empty list.
        /// </summary>
        public static bool IsAssignableTo(this Type type, params Type[] baseTypes)
        {
            foreach (Type baseType in baseTypes)
            {
                // This call binds to the framework's instance method Type.IsAssignableTo, because
                // instance methods take precedence over extension methods, so it does not recurse.
                if (type.IsAssignableTo(baseType))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsInNamespaces(this Type type, params string[] namespaces)
        {
            foreach (string currentNamespace in namespaces)
            {
                // The match is ordinal and exact, so a type in a child namespace of a listed
                // namespace does not match.
                if (string.Equals(type.Namespace, currentNamespace, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Searches only the implemented interfaces when baseType is an interface, and otherwise
        /// the class chain above type, not including type itself; it returns null when nothing
        /// matches.
        /// </summary>
        public static Type? GetParentOfType(this Type type, Type baseType)
        {
            IEnumerable<Type> baseTypes;
            if (!baseType.IsInterface)
            {
                baseTypes = type.GetAllBaseTypes();
            }
            else
            {
                var implementedInterfaces = type.GetInterfaces();
                baseTypes = implementedInterfaces;
            }

            foreach (var parent in baseTypes)
            {
                // An open generic baseType matches by generic definition; for a class derived from
                // List<int>, typeof(List<>) returns List<int>.
                if (baseType.IsGenericType)
                {
                    if (!parent.IsGenericType || baseType != parent.GetGenericTypeDefinition()) continue;
                    return parent;
                }

                if (baseType == parent)
                {
                    return parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks BaseType upward, nearest first, so a class yields its parents ending with Object,
        /// while an interface yields an empty list.
        /// </summary>
        public static IEnumerable<Type> GetAllBaseTypes(this Type type)
        {
            IList<Type> baseTypes = new List<Type>();
            for (var tType = type.BaseType; tType != null; tType = tType.BaseType)
            {
                baseTypes.Add(tType);
            }
            return baseTypes;
        }
    }
}
