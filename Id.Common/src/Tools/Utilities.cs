/*
 * Emptiness tests that treat null and zero-length alike for strings and collections.
 */
namespace Id.Common.Tools
{
    public static class Utilities
    {
        public static bool IsEmpty(string s)
        {
            return ((s == null) || (s.Length == 0));
        }

        public static bool IsEmpty<T>(ICollection<T>? coll)
        {
            return ((coll == null) || (coll.Count == 0));
        }
    }
}
