/*
 * Null-tolerant string helpers for capitalizing, testing for blank text, comparing and converting
 * objects to text.
 */
using System.Globalization;

namespace Id.Common.Text
{
    public static class StringUtilities
    {
        /// <summary>
        /// Only the first non-whitespace character is upper-cased, using the invariant culture: "
        /// hello world" becomes "  Hello world". Input that is all whitespace comes back unchanged.
        /// </summary>
        public static string Capitalize(string str)
        {
            if ((str == null) || (str.Length == 0))
            {
                return str;
            }

            char[] data = str.ToCharArray();
            for (int i = 0; i < data.Length; ++i)
            {
                if (!char.IsWhiteSpace(data[i]))
                {
                    data[i] = char.ToUpper(data[i], CultureInfo.InvariantCulture);
                    break;
                }
            }

            return new string(data);
        }

        /// <summary>
        /// True for null, empty and whitespace-only strings.
        /// </summary>
        public static bool IsBlank(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return true;
            }

            int len = str.Length;
            for (int i = 0; i < len; ++i)
            {
                if (!char.IsWhiteSpace(str[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A null first argument equals only null; otherwise the comparison is ordinal.
        /// </summary>
        public static bool Equals(string str1, string str2)
        {
            return (str1 != null) ? (str1.Equals(str2)) : (str2 == null);
        }

        public static bool Equals(string str1, string str2, StringComparison comparisonType)
        {
            // Same null rule as above, with the comparison governed by comparisonType.
            return (str1 != null) ? (str1.Equals(str2, comparisonType)) : (str2 == null);
        }

        /// <summary>
        /// Null becomes the text "(null)".
        /// </summary>
        public static string ToString(object o)
        {
            return ToString(o, "(null)");
        }

        public static string ToString(object o, string defaultStr)
        {
            return (o != null) ? o.ToString() : defaultStr;
        }
    }
}
