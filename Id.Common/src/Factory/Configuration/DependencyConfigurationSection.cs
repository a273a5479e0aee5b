using System.Configuration;

namespace Id.Common.Factory.Configuration
{
    /// <summary>
    /// The container section: &lt;container&gt;&lt;resources&gt;&lt;add uri="..." /&gt;&lt;/resources&gt;&lt;/container&gt;.
    /// </summary>
    public class DependencyConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Null when the section has no resources element.
        /// </summary>
        public ConfigurationResourceCollection Configuration =>
            Resources.ElementInformation.IsPresent ? Resources : null;

        [ConfigurationProperty("resources")]
        public ConfigurationResourceCollection Resources => (ConfigurationResourceCollection) this["resources"];
    }
}
