/*
 * Extension helpers between the text columns of the databases and typed values. Writers emit fixed
 * invariant formats and give an empty string for null, as the columns hold no nulls. Readers trim,
 * try exact formats and return null, or a default, instead of throwing on bad text. The
 * non-nullable overloads forward to the nullable ones, so each format is applied in one place.
 */
using System;
using System.Globalization;

namespace Id.Common.Mapping
{
    /// <summary>
    /// Conversions between the text columns of the databases and typed values: dates are stored as
    /// "yyyyMMdd", times as "HHmm" (read also as "HHmmss"), flags as "O" or "N".
    /// </summary>
    public static class MappingTools
    {
        public const string DateFormat = "yyyyMMdd";
        public const string TimeFormat = "HHmm";
        public const string DateTimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// Readers accept any case and surrounding blanks; writers emit exactly "O" or "N".
        /// </summary>
        public const string TrueString = "O";
        public const string FalseString = "N";

        /// <summary>
        /// Tried in turn, so "0930" reads as 09:30 and "093015" as 09:30:15.
        /// </summary>
        private static readonly string[] TimeFormats = { "HHmm", "HHmmss" };
        /// <summary>
        /// Fourteen, twelve or eight digits; the eight-digit form is read at midnight.
        /// </summary>
        private static readonly string[] DateTimeFormats = { "yyyyMMddHHmmss", "yyyyMMddHHmm", "yyyyMMdd" };

        /// <summary>
        /// Text columns are not nullable: null becomes an empty string, and trailing blanks are cut.
        /// </summary>
        public static string HandleString(this string value)
        {
            // Only trailing blanks are cut; leading ones are kept.
            return value?.TrimEnd() ?? string.Empty;
        }

        public static bool StringToBool(this string value)
        {
            // Null, blank or any other text reads as false.
            return TrueString.Equals(value?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        public static string BoolToString(this bool value)
        {
            return value ? TrueString : FalseString;
        }

        public static string ToDateString(this DateTime value) => ToDateString((DateTime?)value);

        public static string ToDateString(this DateOnly value) => ToDateString((DateOnly?)value);

        public static string ToDateString(this DateTime? value)
        {
            return value?.ToString(DateFormat, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public static string ToDateString(this DateOnly? value)
        {
            return value?.ToString(DateFormat, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public static string ToTimeString(this DateTime value) => ToTimeString((DateTime?)value);

        public static string ToTimeString(this DateTime? value)
        {
            return value?.ToString(TimeFormat, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public static string ToTimeString(this TimeOnly? value)
        {
            return value?.ToString(TimeFormat, CultureInfo.InvariantCulture) ?? string.Empty;
        }

        public static string ToTimeString(this TimeSpan? value)
        {
            // TimeSpan's "hh" is the hours part without the days, so 26:30 is written "0230".
            return value?.ToString("hhmm", CultureInfo.InvariantCulture) ?? string.Empty;
        }

        /// <summary>
        /// "yyyyMMddHHmmss" cut to the column size, for example "yyyyMMddHHmm" for 12.
        /// </summary>
        public static string ToDateTimeString(this DateTime? value, int size)
        {
            var text = value?.ToString(DateTimeFormat, CultureInfo.InvariantCulture) ?? string.Empty;
            // A size of 14 or more keeps the whole text; the size must not be negative, or
            // Substring throws.
            return text.Length > size ? text.Substring(0, size) : text;
        }

        /// <summary>
        /// Null when the date is missing or not valid; a missing time gives midnight.
        /// </summary>
        public static DateTime? MakeDateTime(this string date, string time)
        {
            // Strict "yyyyMMdd" only; an unreadable date gives null whatever the time.
            var day = StringToDate(date);
            if (!day.HasValue)
            {
                return null;
            }

            // A missing or unreadable time leaves the day at midnight instead of failing the whole
            // value; "0930" adds 9 h 30.
            var hour = StringToTimeOnly(time);
            return hour.HasValue ? day.Value.Add(hour.Value.ToTimeSpan()) : day;
        }

        public static DateTime? MakeDateTime(this string dateTime)
        {
            // Null trims to null, which TryParseExact rejects, so null text gives null.
            return DateTime.TryParseExact(dateTime?.Trim(), DateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result)
                ? result
                : null;
        }

        public static DateTime? StringToDate(this string value)
        {
            return DateTime.TryParseExact(value?.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result)
                ? result
                : null;
        }

        public static DateOnly? StringToDateOnly(this string value)
        {
            return DateOnly.TryParseExact(value?.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result)
                ? result
                : null;
        }

        public static TimeOnly? StringToTimeOnly(this string value)
        {
            return TimeOnly.TryParseExact(value?.Trim(), TimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result)
                ? result
                : null;
        }

        public static TimeSpan? StringToTimeSpan(this string value)
        {
            // Built from a TimeOnly, so the span is always under one day.
            return StringToTimeOnly(value)?.ToTimeSpan();
        }

        /// <summary>
        /// Reads "yyyyMMdd" first, then any invariant date form; null when neither matches.
        /// </summary>
        public static DateTime? ParseDate(this string value)
        {
            // The strict form is tried first, so eight valid digits are read as "yyyyMMdd"; the
            // invariant fallback takes forms such as "yyyy-MM-dd".
            return StringToDate(value)
                ?? (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result) ? result : null);
        }

        public static DateOnly ToDateOnly(this DateTime value) => DateOnly.FromDateTime(value);

        public static DateOnly? ToDateOnly(this DateTime? value)
        {
            return value.HasValue ? DateOnly.FromDateTime(value.Value) : null;
        }

        public static DateTime? ToDateTime(this DateOnly? value)
        {
            // The date at midnight.
            return value?.ToDateTime(TimeOnly.MinValue);
        }

        public static TimeOnly? ToTimeOnly(this DateTime? value)
        {
            // Keeps only the time of day.
            return value.HasValue ? TimeOnly.FromDateTime(value.Value) : null;
        }

        /// <summary>
        /// Reads a number stored with leading zeros, such as "007"; empty or invalid text gives
        /// defaultValue.
        /// </summary>
        public static T ZeroLeadStringToNumeric<T>(this string value, T defaultValue = default) where T : struct
        {
            var text = value?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return defaultValue;
            }

            // "007" becomes "7"; all-zero text such as "000" becomes empty, which is why "0" is
            // put back below.
            text = text.TrimStart('0');
            try
            {
                return (T)Convert.ChangeType(text.Length == 0 ? "0" : text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                // Text that is not a number, or is too big for T (such as "300" for byte), gives
                // defaultValue.
                return defaultValue;
            }
        }
    }
}
