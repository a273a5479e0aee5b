/*
 * Extension helpers that match a string against candidates, cut it to a length and strip
 * whitespace.
 */
namespace Id.Common.Text
{
    public static class StringExtensions
    {
        /// <summary>
        /// Calls Equals on str itself, so a null str throws NullReferenceException. The comparison
        /// is ordinal and case-sensitive.
        /// </summary>
        public static bool EqualsAny(this string str, params string[] others)
        {
            foreach (string s in others)
            {
                if (str.Equals(s))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Uses static string.Equals, so a null str matches a null entry instead of throwing.
        /// </summary>
        public static bool IsOneOf(this string str, params string[] strings)
        {
            foreach (string s in strings)
            {
                if (string.Equals(str, s))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// "hello" with 3 gives "hel"; a string no longer than length keeps every character. A
        /// negative length throws from Substring.
        /// </summary>
        public static string Truncate(this string str, int length)
        {
            if (str == null || str.Length < length)
                return str;
            return str.Substring(0, length);
        }

        /// <summary>
        /// A null input throws.
        /// </summary>
        public static string RemoveWhitespace(this string input)
        {
            return new string(input.ToCharArray()
                .Where(c => !char.IsWhiteSpace(c))
                .ToArray());
        }
    }
}
