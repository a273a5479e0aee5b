using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Configuration of cross domain behavior.
    /// </summary>
    public class CrossDomainConfigurationElement : ConfigurationElement
    {
        /// <summary>
        /// Specify if the behavior is enabled.
        /// </summary>
        [ConfigurationProperty("enabled", DefaultValue = null)]
        public bool? IsEnabled
        {
            // Nullable with a null default, so "not set" is a third state separate from false.
            get => (bool?) this["enabled"];
            set => this["enabled"] = value;
        }

        /// <summary>
        /// Specify if we should restrict annotations on services.
        /// </summary>
        [ConfigurationProperty("restrictToAnnotations", DefaultValue = false)]
        public bool RestrictToAnnotations
        {
            // Defaults to false when the attribute is absent.
            get => (bool) this["restrictToAnnotations"];
            set => this["restrictToAnnotations"] = value;
        }

        /// <summary>
        /// Specify if we should inherit policy from a previous/annotation
        /// </summary>
        [ConfigurationProperty("inherit", DefaultValue = true)]
        public bool Inherit
        {
            // Defaults to true; only an explicit false turns inheritance off.
            get => (bool) this["inherit"];
            set => this["inherit"] = value;
        }

        /// <summary>
        /// List of authorized hosts that may request services.
        /// </summary>
        [ConfigurationProperty("authorizedHosts", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof (AuthorizedHostElementCollection))]
        public AuthorizedHostElementCollection AuthorizedHosts =>
            (AuthorizedHostElementCollection) this["authorizedHosts"];
    }
}
