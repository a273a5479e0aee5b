/*
 * Extension methods that relate a class's methods to the interface methods they implement, using
 * the interface maps of the method's reflected type. HasAttribute uses this to find an attribute
 * placed either on the method itself, inherited declarations included, or on any interface method
 * it implements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Id.Common.Introspection
{
    public static class ReflectionExtensions
    {
        // See http://stackoverflow.com/questions/7299097/dynamically-replace-the-contents-of-a-c-sharp-method
        public static IEnumerable<InterfaceMapping> GetAllInterfaceMaps(this Type aType)
        {
            return aType.GetTypeInfo().ImplementedInterfaces.Select(ii => aType.GetInterfaceMap(ii));
        }

        public static IEnumerable<MethodInfo> GetInterfaceDeclarationsForMethod(this MethodInfo mi)
        {
            // Each map pairs InterfaceMethods[n] with TargetMethods[n], so the indexes where the
            // target equals mi pick out its interface declarations; e.g. a class's Dispose yields
            // IDisposable.Dispose.
            return mi.ReflectedType.GetAllInterfaceMaps()
                                               .SelectMany(map =>
                                                           Enumerable.Range(0, map.TargetMethods.Length)
                                                                     .Where(n => map.TargetMethods[n] == mi)
                                                                     .Select(n => map.InterfaceMethods[n]));
        }

        public static bool HasAttribute<T>(this MethodInfo mi) where T: Attribute
        {
            if (mi.GetCustomAttribute<T>(true) != null)
                return true;

            return GetInterfaceDeclarationsForMethod(mi).Any(
                imi => imi.GetCustomAttribute<T>(true) != null);
        }

        public static bool IsFromInterface(this MethodInfo method)
        {
            // Interfaces are taken from the declaring type but mapped on the reflected type; a
            // declaring type with no interfaces returns false at once.
            var interfaces = method.DeclaringType.GetInterfaces();
            if (interfaces == null || interfaces.Length == 0)
            {
                return false;
            }
            foreach (var iface in interfaces)
            {
                var map = method.ReflectedType.GetInterfaceMap(iface);
                if (map.TargetMethods.Contains(method))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
