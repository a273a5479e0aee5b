/*
 * Tests whether an enum value equals any listed value; values of other enum types never match.
 */
namespace Id.Common.Tools
{
    public static class EnumExtensions
    {
        public static bool IsOneOf(this Enum enumeration, params Enum[] enums)
        {
            return enums.Contains(enumeration);
        }
    }
}
