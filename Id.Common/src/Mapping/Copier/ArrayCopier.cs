/*
 * Copies an array into a new array of the target's element type, sending each element through the
 * helper so that elements are copied too.
 */
using System;

namespace Id.Common.Mapping.Copier
{
    internal class ArrayCopier : AbstractCopier
    {
        public ArrayCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            return srcType.IsArray && tgtType.IsArray;
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            if (srcValue == null)
            {
                return null;
            }

            Type innerElementType = DetermineInnerType(srcType, tgtType);

            // rebuild the array with a new copy cat...
            Array srcArray = srcValue as Array;
            Array tgtArray = Array.CreateInstance(tgtType.GetElementType(), srcArray.GetLength(0));
            int index = 0;
            foreach (object curElement in srcArray)
            {
                // Null elements stay null at the same index.
                if (curElement == null)
                {
                    tgtArray.SetValue(null, index);
                }
                else if (innerElementType.IsAbstract)
                {
                    // inner type is abstract forcibly, look type in source !
                    tgtArray.SetValue(helper.MapField(curElement.GetType(), curElement, curElement.GetType()), index);
                }
                else
                {
                    tgtArray.SetValue(helper.MapField(curElement.GetType(), curElement, innerElementType), index);
                }
                index++;
            }

            return tgtArray;
        }

        /// <summary>
        /// Uses the target element type unless it is abstract, and then the source element type;
        /// interfaces count as abstract. For example, source Circle[] and target Shape[] with an
        /// abstract Shape give Circle, and if both are abstract, Copy falls back to each element's
        /// runtime type.
        /// </summary>
        private Type DetermineInnerType(Type source, Type target)
        {
            Type innerType = target.GetElementType();

            if (!innerType.IsAbstract)
            {
                return innerType;
            }

            return source.GetElementType();
        }
    }
}
