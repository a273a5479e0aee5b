/*
 * Maps enum members to and from text, building one handler per enum type and caching it. Each
 * member's text is its Description attribute, else its EnumMember value, else its name. The
 * handler keeps a lookup in each direction. EnumHelper reaches these handlers through
 * GetEnumHandler, so the reflection runs once per type.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Id.Common.Tools
{

    /// <summary>
    /// Pairs an enum value with its text, as produced by EnumHelper.
    /// </summary>
    public class ValueDescription
    {
        public Enum Value { get; set; }

        public string Description { get; set; }
    }

    public class EnumHandler
    {
        /// <summary>
        /// Keyed by enum type; read and filled only under Lock.
        /// </summary>
        private static readonly IDictionary<Type, EnumHandler> Handlers;
        private static object Lock;

        private Type clazz;
        /// <summary>
        /// Text to boxed value; lookups are exact and case-sensitive.
        /// </summary>
        private IDictionary<string, object> enumEntries;
        /// <summary>
        /// Boxed value to text; keys compare by enum type and numeric value.
        /// </summary>
        private IDictionary<object, string> enumDescriptions;

        static EnumHandler()
        {
            Lock = new object();
            Handlers = new Dictionary<Type, EnumHandler>();
        }

        ///<exception cref="ArgumentException">tp is not an enum</exception>
        public static EnumHandler GetEnumHandler(Type tp)
        {
            // Lookup and creation happen under one lock, so concurrent first calls for a type
            // build one handler. A non-enum type throws from the constructor and nothing is
            // cached.
            lock (Lock)
            {
                EnumHandler handler = null;
                if (!Handlers.TryGetValue(tp, out handler))
                {
                    handler = new EnumHandler(tp);
                    Handlers.Add(tp, handler);
                }

                return handler;
            }
        }

        /// <exception cref="ArgumentException">cls is not an enum</exception>
        private EnumHandler(Type cls)
        {
            if (!cls.IsEnum)
            {
                throw new ArgumentException("cls must be an enum type");
            }

            this.clazz = cls;
            this.enumEntries = new Dictionary<string, object>();
            this.enumDescriptions = new Dictionary<object, string>();
            // Enum.GetValues lists every member, so two members with the same number, or with the
            // same text, make Add throw ArgumentException here.
            foreach (Enum enumeration in Enum.GetValues(cls).Cast<Enum>())
            {
                var attr = enumeration.GetType().GetField(enumeration.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attr.Any())
                {
                    DescriptionAttribute des = attr.First() as DescriptionAttribute;
                    enumEntries.Add(des.Description, enumeration);
                    enumDescriptions.Add(enumeration, des.Description);
                }
                else
                {
                    var attrEnum = enumeration.GetType().GetField(enumeration.ToString()).GetCustomAttributes(typeof(EnumMemberAttribute), false);
                    if (attrEnum.Any())
                    {
                        EnumMemberAttribute des = attrEnum.First() as EnumMemberAttribute;
                        enumEntries.Add(des.Value, enumeration);
                        enumDescriptions.Add(enumeration, des.Value);
                    }
                    else
                    {
                        var str = enumeration.ToString();
                        enumEntries.Add(str, enumeration);
                        enumDescriptions.Add(enumeration, str);
                    }
                }
            }
        }

        /// <summary>
        /// Example: a member Active with Description "active" is found by "active" but not by
        /// "Active". A null str throws ArgumentNullException from the dictionary.
        /// </summary>
        public Enum ToEnum(string str)
        {
            if (enumEntries.TryGetValue(str, out var result))
            {
                return (Enum)result;
            }
            else
            {
                throw new ArgumentException("Unknown enum value '" + str + "'");
            }
        }

        ///<exception cref="ArgumentException">T is not clazz</exception>
        ///<exception cref="ArgumentException"><paramref name="str"/> is null or not found</exception>
        public T ToEnum<T>(string str) where T : struct
        {
            // Guards the unboxing cast below, which would fail for any other enum type.
            if (typeof(T) != this.clazz)
            {
                throw new ArgumentException("T is invalid, this helper handles only clazz");
            }

            object result = null;
            if (enumEntries.TryGetValue(str, out result))
            {
                return (T)result;
            }
            else
            {
                throw new ArgumentException("Unknown value '" + str + "' in enum " + typeof(T));
            }
        }

        /// <summary>
        /// Unknown text gives defaultValue, but a mismatched T still throws.
        /// </summary>
        public T ToEnum<T>(string str, T defaultValue) where T : struct
        {
            if (typeof(T) != this.clazz)
            {
                throw new ArgumentException("T is invalid, this helper handles only clazz");
            }

            object result = null;
            if (enumEntries.TryGetValue(str, out result))
            {
                return (T)result;
            }
            else
            {
                return defaultValue;
            }
        }

        /// <exception cref="ArgumentException"><paramref name="value"/> is not clazz</exception>
        public string GetDescription(Enum value)
        {
            if (value.GetType() != this.clazz)
            {
                throw new ArgumentException($"{value.GetType()} is invalid, this helper handles only {nameof(clazz)}");
            }

            // Values that are not declared members, such as combined flags or cast numbers, throw
            // KeyNotFoundException.
            return enumDescriptions[value];
        }
    }
}
