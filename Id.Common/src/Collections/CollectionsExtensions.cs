/*
 * Extension helpers over sequences. One splits a sequence into fixed-size chunks by position; the
 * others detect repeated items, either directly or by an extracted key, using a HashSet of what
 * has been seen.
 */
using System.Collections.Generic;
using System.Linq;

namespace Id.Common.Collections
{
    public static class CollectionsExtensions
    {
        /// <summary>
        /// The item index divided by chunkSize is the group key. For 5 items with chunkSize 2 the
        /// keys are 0,0,1,1,2, giving [[a,b],[c,d],[e]]. A chunkSize of zero throws
        /// DivideByZeroException.
        /// </summary>
        public static List<List<T>> ChunkBy<T>(this IEnumerable<T> source, int chunkSize)
        {
            return source
                .Select((v, i) => new { Value = v, Index = i })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }

        public static bool ContainsDuplicates<T>(this IEnumerable<T> enumerable)
        {
            var knownKeys = new HashSet<T>();
            // Add returns false for an item already in the set, so Any stops at the first repeat.
            return enumerable.Any(item => !knownKeys.Add(item));
        }

        public static bool ContainsDuplicates<T, KeyType>(this IEnumerable<T> enumerable, System.Func<T, KeyType> keyExtractor)
        {
            var knownKeys = new HashSet<KeyType>();
            return enumerable.Any(item => !knownKeys.Add(keyExtractor.Invoke(item)));
        }
    }
}
