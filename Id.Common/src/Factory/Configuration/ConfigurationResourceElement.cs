using System;
using System.Configuration;

namespace Id.Common.Factory.Configuration
{
    /// <summary>
    /// A container configuration file: &lt;add uri="assembly://Asm/Folder/file.json" format="json" /&gt;.
    /// </summary>
    public class ConfigurationResourceElement : ConfigurationElement
    {
        [ConfigurationProperty("uri", IsRequired = true, IsKey = true)]
        public Uri ResourceUri
        {
            get => (Uri) this["uri"];
            set => this["uri"] = value;
        }

        /// <summary>
        /// "xml" or "json".
        /// </summary>
        [ConfigurationProperty("format", DefaultValue = "json")]
        public string Format
        {
            get => (string) this["format"];
            set => this["format"] = value;
        }
    }
}
