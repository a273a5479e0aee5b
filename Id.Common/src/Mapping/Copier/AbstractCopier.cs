/*
 * Shared base of the copiers: holds the CopierHelper through which nested values are copied
 * recursively, and checks interfaces by their qualified name.
 */
using System;

namespace Id.Common.Mapping.Copier
{
    internal abstract class AbstractCopier : ICopier
    {
        protected CopierHelper helper;

        protected AbstractCopier(CopierHelper helper) {
            this.helper = helper;
        }

        public abstract bool Support(Type srcType, Type tgtType);
        public abstract object Copy(Type srcType, object srcValue, Type tgtType);

        /// <summary>
        /// True when the type is the named interface or implements it; names are compared as
        /// Namespace.Name text, so a generic interface matches by its open name, such as
        /// System.Collections.Generic.IList`1, whatever its type arguments.
        /// </summary>
        protected bool HasInterface(Type type, string ifaceName)
        {
            if (type.IsInterface && GetFQN(type).Equals(ifaceName))
            {
                return true;
            }

            Type[] interfaces = type.GetInterfaces();
            foreach (Type iface in interfaces)
            {
                if (GetFQN(iface).Equals(ifaceName))
                {
                    return true;
                }
            }
            return false;
        }

        private string GetFQN(Type type)
        {
            string fqn = type.Namespace;
            if (!String.IsNullOrEmpty(fqn))
            {
                fqn += ".";
            }
            fqn += type.Name;

            return fqn;
        }
    }
}
