using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Profile of a service.
    /// </summary>
    public class ServiceBehaviorConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Service method to describe in this endpoint.
        /// </summary>
        [ConfigurationProperty("behaviorConfiguration", IsRequired = true)]
        public string BehaviorConfiguration
        {
            // Required whenever the behavior element is present.
            get => (string) this["behaviorConfiguration"];
            set => this["behaviorConfiguration"] = value;
        }
    }
}
