using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;

namespace Id.Common.Configuration
{
    /// <summary>
    /// Reads named groups of assemblies from the appSettings key "assemblyGroup:&lt;name&gt;", whose value
    /// lists assembly names separated by ';' or ','.
    /// </summary>
    public class AssemblyGroupConfigurationHelper
    {
        public const string KeyPrefix = "assemblyGroup:";

        /// <summary>
        /// Null when the group is not configured; each named assembly is loaded.
        /// </summary>
        public IList<Assembly> GetAssembliesFromGroup(string group)
        {
            var value = ConfigurationManager.AppSettings[KeyPrefix + group];
            if (value == null)
            {
                return null;
            }

            return value.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(Assembly.Load)
                .ToList();
        }
    }
}
