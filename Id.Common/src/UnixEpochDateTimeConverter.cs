/*
 * Serializes a DateTime as a JSON string of the form /Date(ms)/, where ms is a signed count of
 * milliseconds from midnight on 1 January 1970. Read parses that form back, and Write produces it.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

/// <summary>
/// This is a JSON <see cref="DateTime"/> converter
/// that handles the JavaScript Unix date notation.
/// </summary>
/// <seealso href="http://stackoverflow.com/a/15916009/59087"/>
public sealed class UnixEpochDateTimeConverter : JsonConverter<DateTime>
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);

    private static readonly Regex EpochRegex = new Regex(
        @"^/Date\(([+-]*\d+)\)/$", RegexOptions.CultureInvariant);

    public override DateTime Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        string value = reader.GetString();
        Match match = EpochRegex.Match(value);

        // A string that does not match the pattern, or whose digits long.TryParse cannot parse or
        // fit, throws JsonException.
        if (match.Success == false || long.TryParse(
            match.Groups[1].Value, NumberStyles.Integer,
            CultureInfo.InvariantCulture, out long epochMilliseconds) == false)
        {
            throw new JsonException();
        }

        // For example, /Date(86400000)/ gives midnight on 2 January 1970.
        return Epoch.AddMilliseconds(epochMilliseconds);
    }

    public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
    {
        TimeSpan span = value - Epoch;
        // Convert.ToInt64 rounds to the nearest whole millisecond, so sub-millisecond ticks are
        // lost; the subtraction ignores the DateTime kind.
        long epochMilliseconds = Convert.ToInt64(span.TotalMilliseconds);
        string outputValue = string.Create(
            CultureInfo.InvariantCulture, $"/Date({epochMilliseconds})/");
        writer.WriteStringValue(outputValue);
    }
}
