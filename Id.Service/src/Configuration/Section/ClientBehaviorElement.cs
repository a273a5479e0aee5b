using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Configuration of a WCF Client Behavior.
/// </summary>
public class ClientBehaviorElement : ConfigurationElement
{
    /// <summary>
    /// Associated ServiceBehavior to use to route a request.
    /// </summary>
    [ConfigurationProperty("behaviorConfiguration", IsRequired = true)]
    public string BehaviorConfiguration
    {
        // The attribute is required, so a client behavior element without behaviorConfiguration
        // fails when the section is loaded.
        get => (string)this["behaviorConfiguration"];
        set => this["behaviorConfiguration"] = value;
    }
}
