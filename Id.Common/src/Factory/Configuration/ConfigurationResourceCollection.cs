/*
 * Configuration collection of container resource entries, each built empty by CreateNewElement and
 * keyed by its uri.
 */
using System.Configuration;

namespace Id.Common.Factory.Configuration
{
    [ConfigurationCollection(typeof (ConfigurationResourceElement))]
    public class ConfigurationResourceCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement() => new ConfigurationResourceElement();

        /// <summary>
        /// The Uri value itself is the key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) =>
            ((ConfigurationResourceElement) element).ResourceUri;
    }
}
