/*
 * Copies by building the target through a public constructor whose single parameter accepts the
 * source object, for targets derived from the source type.
 */
using System;
using System.Reflection;

namespace Id.Common.Mapping.Copier
{
    internal class CtorCopier : AbstractCopier
    {
        public CtorCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            // Example: source Base and target Derived with a constructor Derived(Base b) is
            // accepted; a Derived whose one-argument constructors take other types is not, and
            // non-derived targets never are.
            if (tgtType.IsSubclassOf(srcType))
            {
                ConstructorInfo[] ctors = tgtType.GetConstructors();
                foreach (ConstructorInfo ctor in ctors)
                {
                    ParameterInfo[] parameters = ctor.GetParameters();
                    if (parameters.Length == 1)
                    {
                        if (srcType.Equals(parameters[0].ParameterType) || srcType.IsSubclassOf(parameters[0].ParameterType))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            if (srcValue == null)
            {
                return null;
            }

            // Repeats the search from Support and invokes the first matching constructor in the
            // order GetConstructors returns them; it returns null for a null source or when none
            // matches.
            ConstructorInfo[] ctors = tgtType.GetConstructors();
            foreach (ConstructorInfo ctor in ctors)
            {
                ParameterInfo[] parameters = ctor.GetParameters();
                if (parameters.Length == 1)
                {
                    if (srcType.Equals(parameters[0].ParameterType) || srcType.IsSubclassOf(parameters[0].ParameterType))
                    {
                        object[] parms = new object[1];
                        parms[0] = srcValue;
                        return ctor.Invoke(parms);
                    }
                }
            }
            return null;
        }
    }
}
