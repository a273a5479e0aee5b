/*
 * Returns the value unchanged, with no conversion, when both types are primitive or both are value
 * types: an int source with a long target still returns the int.
 */
using System;

namespace Id.Common.Mapping.Copier
{
    internal class PrimitiveCopier : AbstractCopier
    {
        public PrimitiveCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            return (srcType.IsPrimitive && tgtType.IsPrimitive) || (srcType.IsValueType && tgtType.IsValueType);
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            return srcValue;
        }
    }
}
