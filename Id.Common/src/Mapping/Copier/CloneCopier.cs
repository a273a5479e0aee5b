/*
 * Copies by calling Clone, which is accepted only when the source implements ICloneable and the
 * source and target types are identical; a null source gives null.
 */
using System;

namespace Id.Common.Mapping.Copier
{
    internal class CloneCopier : AbstractCopier
    {
        public CloneCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            if (HasInterface(srcType, "System.ICloneable"))
            {
                if (srcType.Equals(tgtType))
                {
                    return true;
                }
            }
            return false;
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            return ((ICloneable)srcValue)?.Clone();
        }
    }
}
