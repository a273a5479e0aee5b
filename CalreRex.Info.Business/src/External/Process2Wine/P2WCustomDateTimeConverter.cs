/*
 * Converts DateTime values to and from JSON text in UTC. Reading parses with the invariant culture
 * and treats text with no offset as UTC. Writing converts to UTC and emits the round-trip O
 * format.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.Process2Wine
{
    public class P2wCustomDateTimeConverter: JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            string text = reader.GetString();
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime parsedDate))
            {
                return parsedDate;
            }
            // A JSON null or text that does not parse ends here, with the raw text in the message.
            throw new JsonException("Invalid DateTime " + text);
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(TimeZoneInfo.ConvertTime(value,TimeZoneInfo.Utc).ToString("O"));
        }
    }
}
