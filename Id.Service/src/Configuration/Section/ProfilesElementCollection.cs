/*
 * Configuration collection of ServiceProfileElement items, read from "profile" child tags in any
 * letter case and keyed by their Name. BasicMap lists children directly without add/remove/clear
 * tags. The index setter swaps out whatever element sits at that position.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Represent a collection of service profiles.
/// </summary>
[ConfigurationCollection(typeof(ServiceProfileElement))]
public class ProfilesElementCollection : ConfigurationElementCollection
{
    public ServiceProfileElement this[int index]
    {
        get => BaseGet(index) as ServiceProfileElement;
        set
        {
            if (BaseGet(index) != null) BaseRemoveAt(index);
            BaseAdd(index, value);
        }
    }

    public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;
    protected override string ElementName => "profile";

    public override bool IsReadOnly() => false;

    protected override bool IsElementName(string elementName) =>
        elementName.Equals("profile", StringComparison.InvariantCultureIgnoreCase);

    protected override ConfigurationElement CreateNewElement() => new ServiceProfileElement();
    /// <summary>
    /// The key comes from Name, even though the profile's name attribute is not declared with
    /// IsKey.
    /// </summary>
    protected override object GetElementKey(ConfigurationElement element) =>
        ((ServiceProfileElement)element).Name;
}
