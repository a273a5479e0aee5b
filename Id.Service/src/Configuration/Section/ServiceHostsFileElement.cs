using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Provide file hosts uri to load for a service.
    /// </summary>
    public class ServiceHostsFileElement : ConfigurationElement
    {
        /// <summary>
        /// Uri/path of the "hosts" file uri.
        /// </summary>
        [ConfigurationProperty("uri", IsRequired = true, IsKey = true)]
        public string Uri
        {
            // The key; it is compared as plain text, so two spellings of one path are treated as
            // distinct entries.
            get => (string) this["uri"];
            set => this["uri"] = value;
        }
    }
}
