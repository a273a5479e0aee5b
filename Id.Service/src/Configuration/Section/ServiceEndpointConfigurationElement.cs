using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Configuration of a service endpoint.
    /// </summary>
    public class ServiceEndpointConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Name of the endpoint.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, DefaultValue = "endpoint", IsKey = true)]
        public string Name
        {
            // Defaults to "endpoint"; a second unnamed endpoint in the same profile duplicates
            // this key.
            get => (string) this["name"];
            set => this["name"] = value;
        }

        /// <summary>
        /// Type referenced by the endpoint
        /// </summary>
        [ConfigurationProperty("binding", IsRequired = true)]
        public string Binding
        {
            // Required for every endpoint.
            get => (string) this["binding"];
            set => this["binding"] = value;
        }

        /// <summary>
        /// Specifies the relevant endpoint behavior configuration associated with this service endpoint.
        /// </summary>
        [ConfigurationProperty("bindingConfiguration", IsRequired = false)]
        public string BindingConfiguration
        {
            get => (string) this["bindingConfiguration"];
            set => this["bindingConfiguration"] = value;
        }

        /// <summary>
        /// Endpoint address for the service endpoint.
        /// </summary>
        [ConfigurationProperty("address", IsRequired = false)]
        public string Address
        {
            // Read as raw text here, without the StringPropertyConverter used on client endpoints.
            get => (string) this["address"];
            set => this["address"] = value;
        }

        /// <summary>
        /// Service behavior configured for this endpoint.
        /// </summary>
        [ConfigurationProperty("behaviorConfiguration", IsRequired = false)]
        public string BehaviorConfiguration
        {
            get => (string) this["behaviorConfiguration"];
            set => this["behaviorConfiguration"] = value;
        }

        /// <summary>
        /// Cross domain permissions for this endpoint.
        /// </summary>
        [ConfigurationProperty("crossDomainConfiguration")]
        public CrossDomainConfigurationElement CrossDomainConfiguration
        {
            // Optional per endpoint, in addition to the section-wide cross-domain element.
            get => (CrossDomainConfigurationElement) this["crossDomainConfiguration"];
            set => this["crossDomainConfiguration"] = value;
        }
    }
}
