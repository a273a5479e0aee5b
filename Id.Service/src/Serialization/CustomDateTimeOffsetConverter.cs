/*
 * JSON converter for DateTimeOffset: reading parses the string with invariant culture and the
 * style chosen from the request header, and writing always emits the round-trip 'O' format.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Id.Service.Serialization;

public class CustomDateTimeOffsetConverter : JsonConverter<DateTimeOffset>
{
    public override DateTimeOffset Read(ref Utf8JsonReader reader, Type typeToConvert,
        JsonSerializerOptions options)
    {
        var str = reader.GetString();
        var style = ConverterHelper.GetDateTimeStyles();
        // Without the header the parsed value is shifted to offset zero; a failed parse, including
        // a null token string, raises JsonException.
        if (!DateTimeOffset.TryParse(str, CultureInfo.InvariantCulture, style, out var date))
            throw new JsonException("Invalid DateTimeOffset " + str);
        return date;
    }

    public override void Write(Utf8JsonWriter writer, DateTimeOffset value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString("O"));
    }
}
