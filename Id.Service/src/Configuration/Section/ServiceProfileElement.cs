using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Profile of a host service.
    /// </summary>
    public class ServiceProfileElement : ConfigurationElement
    {
        /// <summary>
        /// Name of profile
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true)]
        public string Name
        {
            // Serves as the collection key although the attribute is not marked IsKey.
            get => (string) this["name"];
            set => this["name"] = value;
        }

        /// <summary>
        /// Define the service host type
        /// </summary>
        [ConfigurationProperty("type", DefaultValue = HostKind.Host)]
        public HostKind Type
        {
            // Falls back to HostKind.Host when the type attribute is missing.
            get => (HostKind) this["type"];
            set => this["type"] = value;
        }

        /// <summary>
        /// Behavior to apply to this profile.
        /// </summary>
        [ConfigurationProperty("behavior", IsRequired = true)]
        public ServiceBehaviorConfigurationElement Behavior
        {
            // Required; a profile without a behavior element fails to load.
            get => (ServiceBehaviorConfigurationElement) this["behavior"];
            set => this["behavior"] = value;
        }

        /// <summary>
        /// Endpoint collection associated with this profile
        /// </summary>
        [ConfigurationProperty("endpoints", IsRequired = true)]
        public ServiceEndpointsCollectionElement Endpoints
        {
            // Required; every profile must declare an endpoints element, even if it is empty.
            get => (ServiceEndpointsCollectionElement) this["endpoints"];
            set => this["endpoints"] = value;
        }
    }
}
