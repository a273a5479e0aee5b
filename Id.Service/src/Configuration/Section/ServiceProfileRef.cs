namespace Id.Service.Configuration.Section;

using System.Configuration;

/// <summary>
/// Represent a profile a service bind to.
/// </summary>
public class ServiceProfileRef : ConfigurationElement
{
    /// <summary>
    /// Profile name.
    /// </summary>
    [ConfigurationProperty("deploymentRef", IsRequired = true)]
    public string DeploymentRef
    {
        // Must match the name of an entry in the profiles collection.
        get => (string)this["deploymentRef"];
        set => this["deploymentRef"] = value;
    }
}
