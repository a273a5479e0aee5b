/*
 * Compares strings so that null and "" count as equal. Both hash to 0, so hash-based collections
 * treat them as one key; all other strings use ordinary ordinal equality and hashing.
 */
namespace Id.Common.Text
{
    public class NullStringComparer : EqualityComparer<string>
    {
        public static IEqualityComparer<string> NullEqualsEmptyComparer { get; } = new NullStringComparer();

        public override bool Equals(string x, string y)
        {
            if (string.IsNullOrEmpty(x))
            {
                return string.IsNullOrEmpty(y);
            }

            return string.Equals(x, y);
        }

        public override int GetHashCode(string obj)
        {
            if (string.IsNullOrEmpty(obj))
            {
                return 0;
            }

            return obj.GetHashCode();
        }
    }
}
