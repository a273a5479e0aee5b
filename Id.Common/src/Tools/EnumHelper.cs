/*
 * Extension helpers that route enum and text conversions through the cached EnumHandler for each
 * type.
 */
namespace Id.Common.Tools
{
    public static class EnumHelper
    {
        public static string Description(this Enum value)
        {
            return EnumHandler.GetEnumHandler(value.GetType()).GetDescription(value);
        }

        public static IEnumerable<ValueDescription> GetAllValuesAndDescriptions(Type t)
        {
            if (!t.IsEnum)
            {
                throw new ArgumentException("t must be an enum type");
            }

            // ToList resolves every description now, not on later enumeration.
            return Enum.GetValues(t).Cast<Enum>().Select((e) => new ValueDescription()
            {
                Value = e,
                Description = e.Description()
            }).ToList();
        }

        /// <summary>
        /// A null sequence gives an empty list; any unknown string throws and no list is returned.
        /// </summary>
        public static IList<T> ToListEnum<T>(this IEnumerable<string> str) where T : struct
        {
            var result = new List<T>();
            if (str != null)
            {
                foreach (var s in str)
                {
                    result.Add(ToEnum<T>(s));
                }
            }

            return result;
        }

        public static T ToEnum<T>(this string str) where T : struct
        {
            return EnumHandler.GetEnumHandler(typeof(T)).ToEnum<T>(str);
        }

        public static T ToEnum<T>(this string str, T defaultValue) where T : struct
        {
            return EnumHandler.GetEnumHandler(typeof(T)).ToEnum<T>(str, defaultValue);
        }

        public static IList<string> GetAllStringValues<T>() where T : struct
        {
            // Gives the same text ToEnum accepts, in the order of Enum.GetValues; a T that is not
            // an enum throws ArgumentException there.
            return Enum.GetValues(typeof(T)).Cast<Enum>().Select((e) => e.Description()).ToList();
        }
    }
}
