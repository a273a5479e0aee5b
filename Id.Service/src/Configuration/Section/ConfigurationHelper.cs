/*
 * Expands ${key} placeholders in a string with values looked up by key in the application
 * settings, leaving the text around them unchanged.
 */
using System.Configuration;
using System.Text;
using System.Text.RegularExpressions;

namespace Id.Service.Configuration.Section;

public static class ConfigurationHelper
{
    /// <summary>
    /// Matches a placeholder such as '${db.host}': only letters, digits and dots may sit between
    /// the braces, so any other form stays as literal text.
    /// </summary>
    private static Regex PATTERN = new(@"\$\{[a-zA-Z0-9\.]+\}");


    /// <summary>
    ///     Interprets a String.
    /// </summary>
    public static string InterpretValue(string s)
    {
        // Null or empty input is returned as it is.
        if (string.IsNullOrEmpty(s)) return s;

        var sb = new StringBuilder();
        var lastMatch = 0;
        foreach (Match match in PATTERN.Matches(s))
        {
            var paramName = match.Groups[0].Value;
            paramName = paramName.Replace("${", "").Replace("}", "");
            // A key missing from appSettings gives null, which StringBuilder.Append adds as
            // nothing, so the placeholder vanishes. Example: 'a${x}b' with x=1 appends 'a', then
            // '1', sets lastMatch to 5, and the tail adds 'b'.
            paramName = ReplaceValue(paramName);
            sb.Append(s.Substring(lastMatch, match.Index - lastMatch));
            sb.Append(paramName);
            lastMatch = match.Index + match.Length;
        }

        if (lastMatch < s.Length) sb.Append(s.Substring(lastMatch));
        return sb.ToString();
    }

    private static string ReplaceValue(string value)
    {
        if (string.IsNullOrEmpty(value)) return value;

        return ConfigurationManager.AppSettings.Get(value);
    }
}
