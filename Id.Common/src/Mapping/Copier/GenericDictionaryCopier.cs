/*
 * Copies a generic IDictionary<K,V> into a new dictionary. It first chooses a concrete collection
 * type and resolves the key and value types. It then reads each source pair by reflection, copies
 * its key and value through the helper, and adds the copies with the target's Add method. Abstract
 * declared types fall back to the source's types, and to each item's runtime type if those are
 * abstract too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Id.Common.Mapping.Copier
{
    internal class GenericDictionaryCopier : AbstractCopier
    {
        public GenericDictionaryCopier(CopierHelper helper) : base(helper) { }

        public override bool Support(Type srcType, Type tgtType)
        {
            return HasInterface(srcType, "System.Collections.Generic.IDictionary`2") && HasInterface(tgtType, "System.Collections.Generic.IDictionary`2"); 
        }

        public override object Copy(Type srcType, object srcValue, Type tgtType)
        {
            if (srcValue == null)
            {
                return null;
            }

            Type targetType = GetTargetType(srcType, srcValue, tgtType);

            // The chosen type must also implement the non-generic IDictionary for this cast, as
            // Dictionary<K,V> does.
            IDictionary results = (IDictionary)Activator.CreateInstance(targetType);

            Type[] innerTypes = DetermineInnerTypes(srcType, tgtType);

            Type[] innerGenericsTypes = tgtType.GetGenericArguments();

            IEnumerable source = (IEnumerable)srcValue;
            // Add is found by name on the concrete type and called by reflection, so that type's
            // own rules on duplicate or null keys apply.
            MethodInfo methodAdd = targetType.GetMethod("Add");
            foreach (object curElement in source)
            {
                object key = null;
                object val = null;
                // Enumerating a generic dictionary yields KeyValuePair items, whose Key and Value
                // properties are read by reflection.
                ExtractKeyAndValue(curElement, out key, out val);

                // key
                object keyCopy = null;
                if (key != null)
                {
                    if(innerTypes[0].IsAbstract){
                        keyCopy = helper.MapField(key.GetType(), key, key.GetType());
                    }else{
                        keyCopy = helper.MapField(key.GetType(), key, innerTypes[0]);
                    }
                }

                // value
                object valCopy = null;
                if (val != null)
                {
                    if (innerTypes[1].IsAbstract)
                    {
                        valCopy = helper.MapField(val.GetType(), val, val.GetType());
                    }
                    else
                    {
                        valCopy = helper.MapField(val.GetType(), val, innerTypes[1]);
                    }
                }

                // add the key/value
                methodAdd.Invoke(results, new object[] { keyCopy, valCopy });
            }

            return results;
        }

        /// <summary>
        /// Picks a type that can be created. A concrete target is used as it is. For an abstract or
        /// interface target, a concrete source assignable to it is reused, or, with an abstract
        /// source, the value's runtime type if it fits. Otherwise Dictionary&lt;K,V&gt; is built
        /// from the target's type arguments. For example, target and source
        /// IDictionary&lt;string,int&gt; holding a SortedDictionary give
        /// SortedDictionary&lt;string,int&gt;.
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
                    // A concrete source type is reused as the target collection type when it fits.
                    return srcType;
                }
            }
            else
            {
                // A concrete target type is returned as it is.
                return tgtType;
            }

            // if we're here then we cannot determine concrete type, let's use the one from base framework
            return Type.GetType("System.Collections.Generic.Dictionary`2").MakeGenericType(tgtType.GetGenericArguments());
        }

        /// <summary>
        /// Resolves key and value separately: target IDictionary&lt;string, Shape&gt; with an
        /// abstract Shape and source Dictionary&lt;string, Circle&gt; give string and Circle. The
        /// target needs two generic arguments, and so does the source when a target argument is
        /// abstract.
        /// </summary>
        private Type[] DetermineInnerTypes(Type source, Type target)
        {
            Type[] innerTypes = new Type[2];
            Type[] targetGenerics = target.GetGenericArguments();

            if (!targetGenerics[0].IsAbstract)
            {
                innerTypes[0] = targetGenerics[0];
            }
            else
            {
                innerTypes[0] = source.GetGenericArguments()[0];
            }

            if (!targetGenerics[1].IsAbstract)
            {
                innerTypes[1] = targetGenerics[1];
            }
            else
            {
                innerTypes[1] = source.GetGenericArguments()[1];
            }

            return innerTypes;
        }

        private void ExtractKeyAndValue(object element, out object key, out object val)
        {
            if (element == null)
            {
                // Entries are expected to be key/value pairs, so a null entry is treated as a
                // mapping error.
                throw new MappingException("found a null KeyValuePair in a dictionary");
            }
            Type elType = element.GetType();

            key = elType.GetProperty("Key").GetValue(element, null);
            val = elType.GetProperty("Value").GetValue(element, null);
        }
    }
}
