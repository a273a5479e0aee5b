/*
 * Copies objects property by property: each value is read from the source by name, copied through
 * the helper from the source property's type to the target property's type, and written to the
 * target. Copy fills a new instance, while CopyFields fills an existing one.
 */
using System;
using System.Reflection;

using Id.Common.Introspection;

namespace Id.Common.Mapping.Copier
{
    internal class SimpleObjectCopier : AbstractCopier
    {
        public SimpleObjectCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            // As the last copier in the chain, this accepts any non-primitive pair whose target
            // has a public parameterless constructor, including types the earlier copiers turned
            // down.
            return (!srcType.IsPrimitive) && (!tgtType.IsPrimitive) && HasDefaultConstructor(tgtType);
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            if (srcValue == null)
            {
                return null;
            }

            IntrospectionHelper sourceIntro = IntrospectionHelper.GetIntrospectionHelper(srcType);
            IntrospectionHelper targetIntro = IntrospectionHelper.GetIntrospectionHelper(tgtType);

            object target = Activator.CreateInstance(tgtType);

            foreach (String curFieldName in sourceIntro.GetFieldNames())
            {
                // Only names readable on the source and writable on the target are copied; other
                // properties keep the new instance's defaults.
                if (sourceIntro.IsPropertyReadable(curFieldName) && targetIntro.IsPropertyWriteable(curFieldName))
                {
                    Type sourcePropType = sourceIntro.GetPropertyType(curFieldName);
                    Type targetPropType = targetIntro.GetPropertyType(curFieldName);

                    // Going through MapField lets each nested value use whichever copier fits its
                    // types.
                    targetIntro.Set(target, curFieldName, helper.MapField(sourcePropType, sourceIntro.Get(srcValue, curFieldName), targetPropType));
                }
            }

            return target;
        }

        private bool HasDefaultConstructor(Type type)
        {
            return type.GetConstructor(Type.EmptyTypes) != null;
        }

        internal void CopyFields<SourceType, TargetType>(Type srcType, SourceType source, Type tgtType, TargetType target)
        {
            // A null source leaves the target untouched.
            if (source == null)
            {
                return;
            }

            IntrospectionHelper sourceIntro = IntrospectionHelper.GetIntrospectionHelper(srcType);
            IntrospectionHelper targetIntro = IntrospectionHelper.GetIntrospectionHelper(tgtType);

            foreach (String curFieldName in sourceIntro.GetFieldNames())
            {
                if (sourceIntro.IsPropertyReadable(curFieldName) && targetIntro.IsPropertyWriteable(curFieldName))
                {
                    Type sourcePropType = sourceIntro.GetPropertyType(curFieldName);
                    Type targetPropType = targetIntro.GetPropertyType(curFieldName);

                    // Writes into the caller's target, so properties the source can't supply keep
                    // their current values.
                    targetIntro.Set(target, curFieldName, helper.MapField(sourcePropType, sourceIntro.Get(source, curFieldName), targetPropType));
                }
            }
        }
    }
}
