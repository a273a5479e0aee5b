/*
 * JSON converter for TimeOnly: reading parses the string with invariant culture, and writing emits
 * the round-trip 'O' format, such as '13:45:30.0000000'.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Id.Service.Serialization;

public class CustomTimeOnlyConverter : JsonConverter<TimeOnly>
{
    public override TimeOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var str = reader.GetString();
        var style = ConverterHelper.GetDateTimeStyles() & DateTimeStyles.AllowWhiteSpaces;
        if (!TimeOnly.TryParse(str, CultureInfo.InvariantCulture, style, out var date))
            throw new JsonException("Invalid Time " + str);
        return date;
    }

    public override void Write(Utf8JsonWriter writer, TimeOnly value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString("O"));
    }
}
