using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Configuration of an authorized host.
    /// </summary>
    public class AuthorizedHostElement : ConfigurationElement
    {
        /// <summary>
        /// Name of annotation.
        /// </summary>
        [ConfigurationProperty("hostName", IsRequired = true, IsKey = true)]
        public string HostName
        {
            // Required key; compared as plain text.
            get => (string) this["hostName"];
            set => this["hostName"] = value;
        }
    }
}
