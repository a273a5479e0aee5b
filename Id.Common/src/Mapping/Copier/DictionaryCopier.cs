/*
 * Copies a non-generic IDictionary into a new instance of the target type, copying each key and
 * value through the helper.
 */
using System;
using System.Collections;

namespace Id.Common.Mapping.Copier
{
    internal class DictionaryCopier : AbstractCopier
    {
        public DictionaryCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            return HasInterface(srcType, "System.Collections.IDictionary") && HasInterface(tgtType, "System.Collections.IDictionary"); 
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            if (srcValue == null)
            {
                return null;
            }
            // The target type must be concrete with a parameterless constructor, since Activator
            // creates it directly.
            IDictionary target = (IDictionary)Activator.CreateInstance(tgtType);
            foreach (DictionaryEntry entry in (IDictionary)srcValue)
            {
                object key = null;
                if(entry.Key != null){
                    // Keys and values are copied to their own runtime types, so nothing is
                    // converted to the target's key or value types; null keys and values are
                    // passed on as null.
                    key = helper.MapField(entry.Key.GetType(), entry.Key, entry.Key.GetType());
                }
                object value = null;
                if(entry.Value != null){
                    value = helper.MapField(entry.Value.GetType(), entry.Value, entry.Value.GetType());
                }

                target.Add(key, value);
            }

            return target;
        }
    }
}
