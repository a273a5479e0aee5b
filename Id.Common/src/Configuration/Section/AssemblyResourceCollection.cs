/*
 * Configuration collection of assembly entries; the framework builds each entry through
 * CreateNewElement and indexes it by its name.
 */
using System.Configuration;

namespace Id.Common.Configuration.Section
{
    /// <summary>
    /// A list of assemblies, keyed by name.
    /// </summary>
    [ConfigurationCollection(typeof (AssemblyResourceElement))]
    public class AssemblyResourceCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() => new AssemblyResourceElement();

        /// <summary>
        /// The name attribute is the key the entries are indexed by.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) =>
            ((AssemblyResourceElement) element).Name;
    }
}
