using System.Configuration;

namespace Id.Common.Configuration.Section
{
    /// <summary>
    /// An assembly named in configuration: &lt;add name="Id.Cuverie.Info.Mapping" /&gt;.
    /// </summary>
    public class AssemblyResourceElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get => (string) this["name"];
            set => this["name"] = value;
        }
    }
}
