/*
 * Copies values between types by handing each type pair to the first registered copier that
 * accepts it. Copiers call MapField again for nested values, so whole object graphs are copied
 * recursively, while MergeFields copies properties into an existing object.
 */
using System;
using System.Collections.Generic;

using Id.Common.Introspection;

namespace Id.Common.Mapping.Copier
{
    public class CopierHelper
    {
        private IList<ICopier> copiers;

        private SimpleObjectCopier soc;

        public CopierHelper()
        {
            // Order decides which copier wins: value types go to PrimitiveCopier first, and List
            // and Dictionary classes also implement the non-generic IList and IDictionary, so they
            // reach the non-generic copiers before the generic ones.
            this.copiers = new List<ICopier>();

            this.copiers.Add(new PrimitiveCopier(this));

            this.copiers.Add(new ArrayCopier(this));

            this.copiers.Add(new ListCopier(this));
            this.copiers.Add(new GenericListCopier(this));

            this.copiers.Add(new DictionaryCopier(this));
            this.copiers.Add(new GenericDictionaryCopier(this));

            this.copiers.Add(new CloneCopier(this));

            // Kept in a field as well as in the chain so MergeFields can call its CopyFields;
            // being last, it takes any non-primitive pair left over.
            soc = new SimpleObjectCopier(this);
            this.copiers.Add(soc);
        }

        public object MapField(Type srcType, object sourceVal, Type tgtType)
        {
            foreach (ICopier copier in copiers)
            {
                if (copier.Support(srcType, tgtType))
                {
                    return copier.Copy(srcType, sourceVal, tgtType);
                }
            }

            // Reached only when no copier accepts the pair, such as a class target without a
            // public parameterless constructor that is not a matching array, collection or
            // ICloneable.
            throw new MappingException("No copier for those types : " + srcType.Name + " / " + tgtType.Name);
        }

        internal TargetType MergeFields<SourceType, TargetType>(Type srcType, SourceType source, Type tgtType, TargetType target)
        {
            if (soc.Support(srcType, tgtType))
            {
                soc.CopyFields(srcType, source, tgtType, target);
            }
            else
            {
                throw new InvalidOperationException("MergeFields is available for objects only");
            }

            return target;
        }

        
    }
}
