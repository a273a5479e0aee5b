/*
 * Copies a generic IList<T> into a new list: it chooses a concrete list type and resolves the
 * element type, then copies each element through the helper and appends it with the target's Add
 * method by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Id.Common.Mapping.Copier
{
    internal class GenericListCopier : AbstractCopier
    {
        public GenericListCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            return HasInterface(srcType, "System.Collections.Generic.IList`1") && HasInterface(tgtType, "System.Collections.Generic.IList`1"); 
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            if (srcValue == null)
            {
                return null;
            }

            Type targetType = GetTargetType(srcType, srcValue, tgtType);

            // For a concrete target, GetTargetType returns that target type itself.
            Object results = Activator.CreateInstance(targetType);

            // Elements are copied to this type; when it is abstract, each element's runtime type
            // is used instead.
            Type innerElementType = DetermineInnerType(srcType, tgtType);

            IEnumerable source = (IEnumerable)srcValue;
            MethodInfo methodAdd = targetType.GetMethod("Add");
            foreach (object curElement in source)
            {
                object curElementCopy = null;
                // Null elements are added as null without going through the helper.
                if(curElement != null){
                    if (innerElementType.IsAbstract)
                    {
                        curElementCopy = helper.MapField(curElement.GetType(), curElement, curElement.GetType());
                    }
                    else
                    {
                        curElementCopy = helper.MapField(curElement.GetType(), curElement, innerElementType);
                    }
                }

                methodAdd.Invoke(results, new object[]{curElementCopy});
            }

            return results;
        }

        /// <summary>
        /// Example: target IList&lt;int&gt; with source List&lt;int&gt; reuses List&lt;int&gt;;
        /// with source IList&lt;int&gt; holding a Collection&lt;int&gt; it uses
        /// Collection&lt;int&gt;; when nothing fits, it uses List&lt;T&gt; of the target's type
        /// argument.
        /// </summary>
        private Type GetTargetType(Type srcType, object srcValue, Type tgtType)
        {
            if (tgtType.IsInterface || tgtType.IsAbstract)
            {
                if (srcType.IsInterface || srcType.IsAbstract)
                {
                    // we need concrete type
                    if (srcValue != null && tgtType.IsAssignableFrom(srcValue.GetType()))
                    {
                        return srcValue.GetType();
                    }
                }
                else if (tgtType.IsAssignableFrom(srcType))
                {
                    return srcType;
                }
            }
            else
            {
                return tgtType;
            }

            // if we're here then we cannot determine concrete type, let's use the one from base framework
            return Type.GetType("System.Collections.Generic.List`1").MakeGenericType(tgtType.GetGenericArguments()[0]);
        }

        /// <summary>
        /// Target IList&lt;Shape&gt; with an abstract Shape and source List&lt;Circle&gt; give
        /// Circle. The target must have a generic argument, and the source must too when the
        /// target's is abstract.
        /// </summary>
        private Type DetermineInnerType(Type source, Type target)
        {
            Type[] generics = target.GetGenericArguments();

            if (!generics[0].IsAbstract)
            {
                return generics[0];
            }

            // target is abstract => mandatory !
            return source.GetGenericArguments()[0];
        }
    }
}
