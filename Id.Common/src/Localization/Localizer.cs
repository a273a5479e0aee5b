/*
 * Reads localized strings for type T from the compiled resources of T's assembly, with indexers as
 * shorthand for plain and formatted lookups.
 */
using System.Resources;

namespace Id.Common.Localization
{
    public class Localizer<T>
    {
        /// <summary>
        /// Read each time a Localizer is constructed, so changing it affects only instances created
        /// afterwards.
        /// </summary>
        public static string ResourcesPath { get; set; } = "Resources";

        private ResourceManager manager;

        public string this[string name]
        {
            get
            {
                return GetString(name);
            }
        }

        public string this[string name, params object[] values]
        {
            get
            {
                return GetString(name, values);
            }
        }

        public Localizer()
        {
            string assemblyName = typeof(T).Assembly.GetName().Name;
            string namespaceSuffix = typeof(T).Namespace.StartsWith(assemblyName, System.StringComparison.Ordinal)
                ? typeof(T).Namespace.Substring(assemblyName.Length)
                : typeof(T).Namespace;
            // Example: assembly App, namespace App.Web.Pages and type Home give the resource name
            // App.Resources.Web.Pages.Home, with the assembly prefix cut from the namespace.
            string resourceName = $"{assemblyName}.{ResourcesPath}{namespaceSuffix}.{typeof(T).Name}";
            manager = new ResourceManager(resourceName, typeof(T).Assembly);
        }

        public string GetString(string name)
        {
            try
            {
                // A missing key yields an empty string, while a missing resource set yields the
                // key name itself.
                return manager.GetString(name) ?? string.Empty;
            }
            catch(MissingManifestResourceException)
            {
                return name;
            }
        }

        public string GetString(string name, params object[] values)
        {
            // The looked-up text is the format string, so a missing resource set formats the key
            // name instead.
            return string.Format(GetString(name), values);
        }
    }
}
