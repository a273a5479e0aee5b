/*
 * JSON converter for DateTime: reading parses the string with invariant culture and the style
 * chosen from the request header, and writing always emits the round-trip 'O' format.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Id.Service.Serialization;

public class CustomDateTimeConverter : JsonConverter<DateTime>
{
    public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert,
        JsonSerializerOptions options)
    {
        var str = reader.GetString();
        var style = ConverterHelper.GetDateTimeStyles();
        // A failed parse, including a null token string, raises JsonException carrying the text.
        if (!DateTime.TryParse(str, CultureInfo.InvariantCulture, style, out var date))
            throw new JsonException("Invalid DateTime " + str);
        return date;
    }

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString("O"));
    }
}
