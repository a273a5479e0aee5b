/*
 * Copies a non-generic IList into a new instance of the target type, copying each non-null element
 * through the helper.
 */
using System;
using System.Collections;

namespace Id.Common.Mapping.Copier
{
    internal class ListCopier : AbstractCopier
    {
        public ListCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            return HasInterface(srcType, "System.Collections.IList") && HasInterface(tgtType, "System.Collections.IList"); 
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            // A null source value gives null, as in the other copiers.
            if (srcValue == null)
            {
                return null;
            }
            // The target type must be concrete with a parameterless constructor for Activator to
            // create it.
            IList target = (IList)Activator.CreateInstance(tgtType);
            foreach (object curElement in (IEnumerable)srcValue)
            {
                if (curElement == null)
                {
                    target.Add(null);
                }
                else
                {
                    // Each element is copied to its own runtime type, so elements are not
                    // converted to any element type of the target.
                    target.Add(helper.MapField(curElement.GetType(), curElement, curElement.GetType()));
                }
            }

            return target;
        }
    }
}
