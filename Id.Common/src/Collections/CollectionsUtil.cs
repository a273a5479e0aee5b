/*
 * Static helpers that search, test and copy collections with plain loops. The delegate overloads
 * wrap the delegate in CustomPredicate and forward to the IPredicate loop. For null input the
 * search methods return null or an empty list instead of throwing.
 */
using Id.Common.Condition;
using System.Collections.Generic;

namespace Id.Common.Collections
{
    /// <since>1.0</since>
    public static class CollectionsUtil
    {
        [System.Obsolete("Use Linq extension (First)", false)]
        public static T FindFirst<T>(ICollection<T> collection, CustomPredicate<T>.PredicateDelegate predicate) where T : class
        {
            // Wrapping the delegate lets both FindFirst overloads share the one loop below.
            return FindFirst<T>(collection, new CustomPredicate<T>(predicate));
        }

        [System.Obsolete("Use Linq extension (First)", false)]
        public static T FindFirst<T>(ICollection<T> collection, IPredicate<T> predicate) where T : class
        {
            // A null collection or predicate yields null, the same result as no match, so callers
            // can't tell the two cases apart.
            if (collection != null && predicate != null)
            {
                foreach (var item in collection)
                {
                    if (predicate.Evaluate(item))
                    {
                        return item;
                    }
                }
            }
            return default;
        }

        [System.Obsolete("Use Linq extension (All)", false)]
        public static IList<T> FindAll<T>(ICollection<T> collection, CustomPredicate<T>.PredicateDelegate predicate) where T : class
        {
            return FindAll<T>(collection, new CustomPredicate<T>(predicate));
        }

        [System.Obsolete("Use Linq extension (All)", false)]
        public static IList<T> FindAll<T>(ICollection<T> collection, IPredicate<T> predicate) where T : class
        {
            // The list is created before the null checks, so a null collection or predicate
            // returns an empty list, not null.
            IList<T> result = new List<T>();
            if (collection != null && predicate != null)
            {
                foreach (var item in collection)
                {
                    if (predicate.Evaluate(item))
                    {
                        result.Add(item);
                    }
                }
            }
            return result;
        }

        [System.Obsolete("Use Linq extension (Contains)", false)]
        public static bool Contains<T>(ICollection<T> collection, T val)
        {
            foreach (T val1 in collection)
            {
                // The static object.Equals accepts null on either side, so a null val matches a
                // null element.
                if (object.Equals(val, val1))
                {
                    return true;
                }
            }
            return false;
        }

        [System.Obsolete("Use Linq extension (FirstOrDefault)", false)]
        public static T GetFirst<T>(ICollection<T> collection) where T : class
        {
            // Count is checked first, so an empty collection returns null without creating an
            // enumerator.
            if (collection == null || collection.Count == 0)
            {
                return default;
            }
            var iter = collection.GetEnumerator();
            // "First" is the first item in whatever order the collection's enumerator yields.
            return iter.MoveNext() ? iter.Current : default;
        }

        public static bool IsNullOrEmpty<T>(ICollection<T> collection)
        {
            return collection == null || collection.Count == 0;
        }

        public static T[] ToArray<T>(IList<T> list)
        {
            // The array is sized from Count and filled in enumeration order, so a list that
            // enumerates as [x, y] gives {x, y}.
            T[] array = new T[list.Count];
            int i = 0;
            foreach (T val in list)
            {
                array[i] = val;
                i++;
            }
            return array;
        }

        public static void AddAll<T>(IList<T> list, params T[] others)
        {
            // Elements are appended one by one in argument order; with no extra arguments the list
            // is unchanged.
            foreach (T elt in others)
            {
                list.Add(elt);
            }
        }
    }
}
