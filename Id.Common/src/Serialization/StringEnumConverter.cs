/*
 * Serializes one enum type, TEnum, as strings through System.Text.Json. StringEnumConverter is the
 * factory the serializer asks; it accepts only TEnum and builds an EnumConverter bound to the
 * given options. That converter hands text-to-value and value-to-text work to the EnumHandler for
 * TEnum. It caches the encoded output per numeric value and reads [Flags] enums as comma-separated
 * lists.
 */
using Id.Common.Tools;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Id.Common.Serialization
{
    public class StringEnumConverter<TEnum> : JsonConverterFactory where TEnum : struct, Enum
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return typeToConvert == typeof(TEnum);
        }

        public override JsonConverter? CreateConverter(Type typeToConvert, JsonSerializerOptions options)
        {
            if (typeToConvert != typeof(TEnum))
            {
                throw new InvalidOperationException("Type not supported " + typeToConvert.FullName + ", this converter is for " + typeof(TEnum).FullName);
            }

            return new EnumConverter<TEnum>(options);
        }
    }

    internal class EnumConverter<TEnum> : JsonConverter<TEnum> where TEnum : struct, Enum
    {
        /// <summary>
        /// This is computed once per closed generic type; it is TEnum's underlying integral type
        /// and picks the cast used in GetKey.
        /// </summary>
        static readonly TypeCode EnumTypeCode = Type.GetTypeCode(typeof(TEnum));

        private readonly JsonSerializerOptions options;
        private readonly EnumHandler handler;
        /// <summary>
        /// Keys are the enum value widened to 64 bits, so each distinct numeric value, including
        /// combined flags, gets its own encoded text.
        /// </summary>
        private readonly ConcurrentDictionary<UInt64, JsonEncodedText> formattedStringCache = new ConcurrentDictionary<UInt64, JsonEncodedText>();

        internal EnumConverter(JsonSerializerOptions options)
        {
            this.options = options;
            this.handler = EnumHandler.GetEnumHandler(typeof(TEnum));
        }

        public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Numeric JSON tokens are rejected, and only string tokens are read.
            if (reader.TokenType != JsonTokenType.String)
            {
                throw new JsonException("Invalid value for enum " + typeof(TEnum).Name);
            }

            if (typeof(TEnum).GetCustomAttribute<FlagsAttribute>() != null)
            {
                // For [Flags] enums the string is split on commas, and each trimmed part is
                // converted separately; if the parts give 1 and 4, the ORed result is 5.
                var values = reader.GetString()!.Split(',');
                UInt64 resultInt = 0;
                foreach (var val in values)
                {
                    var v = handler.ToEnum<TEnum>(val.Trim());
                    // Values are widened to 64 bits so flags beyond int range, such as
                    // long-based enums, combine correctly.
                    resultInt |= GetKey(v);
                }

                // Enum.ToObject turns the combined 64-bit value back into TEnum.
                return (TEnum)Enum.ToObject(typeof(TEnum), resultInt);
            }
            else
            {
                var s = reader.GetString();
                return handler.ToEnum<TEnum>(s!);
            }
        }

        public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
        {
            var key = GetKey(value);

            // If two threads format the same value at once, TryAdd keeps whichever entry is stored
            // first and ignores the other.
            if(!formattedStringCache.TryGetValue(key, out JsonEncodedText result))
            {
                var newText = handler.GetDescription(value);
                result = JsonEncodedText.Encode(newText, options.Encoder);
                formattedStringCache.TryAdd(key, result);
            }            
            
            writer.WriteStringValue(result);
        }

        private UInt64 GetKey(object value)
        {
            UInt64 key;

            // The boxed TEnum is unboxed directly to its underlying type, which the runtime allows
            // for enums, and then widened to UInt64.
            switch (EnumTypeCode)
            {
                case TypeCode.Int32:
                    // Signed values are sign-extended by the cast, so Int32 -1 becomes
                    // 0xFFFFFFFFFFFFFFFF, and keys stay distinct because an enum has only one
                    // underlying type.
                    key = (UInt64)(Int32)value;
                    break;
                case TypeCode.UInt32:
                    key = (UInt32)value;
                    break;
                case TypeCode.Int64:
                    key = (UInt64)(Int64)value;
                    break;
                case TypeCode.UInt64:
                    key = (UInt64)value;
                    break;
                case TypeCode.SByte:
                    key = (UInt64)(SByte)value;
                    break;
                case TypeCode.Byte:
                    key = (Byte)value;
                    break;
                case TypeCode.Int16:
                    key = (UInt64)(Int16)value;
                    break;
                case TypeCode.UInt16:
                    key = (UInt16)value;
                    break;
                default:
                    throw new InvalidOperationException("Unhandled enum type");
            }

            return key;
        }
    }
}
