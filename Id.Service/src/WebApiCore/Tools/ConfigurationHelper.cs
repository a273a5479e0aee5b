/*
 * Reads typed values from ConfigurationManager.AppSettings. A missing or empty setting gives the
 * caller's default for booleans and flags, an empty list for lists and null for integers.
 * GetString returns the raw setting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Id.Service.WebApiCore.Tools
{
    public static class ConfigurationHelper
    {
        public static bool GetBoolean(string param, bool defaultValue)
        {
            var conf = ConfigurationManager.AppSettings[param];

            if (string.IsNullOrEmpty(conf))
            {
                return defaultValue;
            }

            // bool.Parse accepts "true" or "false" in any case and throws FormatException for
            // anything else.
            return bool.Parse(conf);
        }

        public static T GetEnumFlags<T>(string param, T defaultValue)
            where T : struct, Enum
        {
            var conf = ConfigurationManager.AppSettings[param];

            if (string.IsNullOrEmpty(conf))
            {
                return defaultValue;
            }

            // Recognised names are ORed as integers, and unknown names are skipped. With A=1 and
            // B=4, "A,B" gives 5. A setting of only unknown names gives 0, not defaultValue.
            var res = 0;
            foreach (var str in conf.Split(","))
            {
                if (Enum.TryParse<T>(Convert.ToString(str), true, out var tmp))
                {
                    res |= Convert.ToInt32(tmp);
                }
            }

            return (T)Enum.ToObject(typeof(T), res);
        }

        public static IList<string> GetList(string param)
        {
            var conf = ConfigurationManager.AppSettings[param];

            if (string.IsNullOrEmpty(conf))
            {
                return Array.Empty<string>().ToList();
            }

            // Items are not trimmed, so "a, b" gives "a" and " b".
            return conf.Split(",")
                       .ToList();
        }

        public static int? GetInt(string param)
        {
            var conf = ConfigurationManager.AppSettings[param];

            if (string.IsNullOrEmpty(conf))
            {
                return null;
            }

            // int.Parse throws FormatException on a non-numeric setting.
            return int.Parse(conf);
        }

        public static string GetString(string param)
        {
            return ConfigurationManager.AppSettings[param];
        }
    }
}
