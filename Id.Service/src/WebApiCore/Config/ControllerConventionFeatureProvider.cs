/*
 * Decides which types ASP.NET Core MVC treats as controllers, replacing the default discovery
 * rules. A type must be a public, concrete, non-generic class that is not marked NonController and
 * is marked Controller. It must also implement an interface whose full name lies outside the
 * Id.Service prefix and have a name ending in "Services" in any case. HasServiceInterface walks
 * the class and its base types level by level, using GetDirectInterfaces so that only interfaces
 * not inherited through another interface are tested.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;

namespace Id.Service.WebApiCore.Config
{
    public class ControllerConventionFeatureProvider : ControllerFeatureProvider
    {
        protected override bool IsController(TypeInfo typeInfo)
        {
            if (!typeInfo.IsClass)
            {
                return false;
            }

            if (typeInfo.IsAbstract)
            {
                return false;
            }

            if (!typeInfo.IsPublic)
            {
                return false;
            }

            if (typeInfo.ContainsGenericParameters)
            {
                return false;
            }

            if (typeInfo.IsDefined(typeof(NonControllerAttribute)))
            {
                return false;
            }

            // The attribute check also sees a [Controller] inherited from a base class such as
            // ControllerBase; the default "Controller" name-suffix rule is not used here.
            if (!typeInfo.IsDefined(typeof(ControllerAttribute)))
            {
                return false;
            }

            // Service must be IdentityService or implements external service
            // ex : ICustomServices => valid, ICustomWithIdentityServices => invalid
            if (!HasServiceInterface(typeInfo))
            {
                return false;
            }

            // Other controllers must end with "Services"
            return typeInfo.Name.EndsWith("Services", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true as soon as any outermost interface at any level has a full name not
        /// starting with "Id.Service". For example, a class implementing Other.ICustomServices
        /// returns true, while one whose interfaces all sit under Id.Service returns false.
        /// </summary>
        private bool HasServiceInterface(TypeInfo typeInfo)
        {
            IList<Type> interfaceTypes = new List<Type>();
            // The class itself is the first entry. The list grows during the loop, so Count is
            // re-read on each pass, and the loop ends once no queued type adds anything new.
            interfaceTypes.Add(typeInfo);

            // Testing all interfaces IIdentityService (for I) or IQIdentityService (for IQ)
            // Breadth-first
            for (int i = 0; i < interfaceTypes.Count; i++)
            {
                // Testing only the "outermost" interfaces to avoid detection with external services
                // if the controller implements IIdentityService and external service
                IEnumerable<Type> directInterfaceTypes = GetDirectInterfaces(interfaceTypes[i]);
                foreach (var testedInterface in directInterfaceTypes)
                {
                    if (!testedInterface.FullName.StartsWith("Id.Service"))
                    {
                        return true;
                    }
                }

                // Next levels
                foreach (var directInterface in interfaceTypes[i].GetInterfaces())
                {
                    interfaceTypes.Add(directInterface);
                }

                if (interfaceTypes[i].BaseType != null)
                {
                    interfaceTypes.Add(interfaceTypes[i].BaseType);
                }
            }

            return false;
        }

        private IEnumerable<Type> GetDirectInterfaces(Type type)
        {
            IList<Type> interfaceTypes = type.GetInterfaces();
            // Removes interfaces that other interfaces of the type already inherit. For example,
            // if the class implements IB and IB extends IA, only IB is returned.
            return interfaceTypes?.Except(interfaceTypes.SelectMany(t => t.GetInterfaces()));
        }

    }
}
