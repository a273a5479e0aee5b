using System.Configuration;
using System.ComponentModel;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Configuration of a WCF Client Endpoint.
/// </summary>
public class ClientEndpointElement : ConfigurationElement
{
    /// <summary>
    /// Service method to describe in this endpoint.
    /// </summary>
    [ConfigurationProperty("binding", IsRequired = true, IsKey = true)]
    public string Binding
    {
        // This is the element key, so two endpoints in one collection must not share a binding
        // value.
        get => (string)this["binding"];
        set => this["binding"] = value;
    }

    /// <summary>
    /// Specify the binding configuration to use for this endpoint.
    /// </summary>
    [ConfigurationProperty("bindingConfiguration", IsRequired = false)]
    public string BindingConfiguration
    {
        // Optional; reads back null or empty when the attribute is absent.
        get => (string)this["bindingConfiguration"];
        set => this["bindingConfiguration"] = value;
    }

    /// <summary>
    /// Specify the client endpoint behavior configuration to use for
    /// this endpoint.
    /// </summary>
    [ConfigurationProperty("behaviorConfiguration", IsRequired = false)]
    public string BehaviorConfiguration
    {
        get => (string)this["behaviorConfiguration"];
        set => this["behaviorConfiguration"] = value;
    }

    /// <summary>
    /// Address of the service use to execute the method defined in this endpoint.
    /// </summary>
    [TypeConverter(typeof(StringPropertyConverter))]
    [ConfigurationProperty("address", IsRequired = false)]
    public string Address
    {
        // Passed through StringPropertyConverter, so the stored address is whatever
        // ConfigurationHelper.InterpretValue returns for the raw attribute text, not the text
        // itself.
        get => (string)this["address"];
        set => this["address"] = value;
    }

    /// <summary>
    /// Specify if this endpoint should automatically concatenate the service name with the address.
    /// When disabled, the endpoint address represent the full method URI.
    /// </summary>
    [ConfigurationProperty("appendServiceNameToAddress", DefaultValue = true, IsRequired = false)]
    public bool AppendServiceNameToAddress
    {
        // Defaults to true, so an endpoint only treats its address as the full method URI when the
        // attribute is explicitly false.
        get => (bool)this["appendServiceNameToAddress"];
        set => this["appendServiceNameToAddress"] = value;
    }
}
