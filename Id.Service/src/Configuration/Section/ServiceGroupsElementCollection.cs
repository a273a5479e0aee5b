/*
 * Configuration collection of ServiceGroupElement items, taken from "group" child tags in any case
 * and keyed by group Name. BasicMap lists children directly, without add/remove/clear tags. The
 * index setter removes any existing element there and inserts the new one at the same position.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section;

/// <summary>
/// Represent a collection of service profile mappings.
/// </summary>
[ConfigurationCollection(typeof(ServiceGroupElement))]
public class ServiceGroupsElementCollection : ConfigurationElementCollection
{
    public ServiceGroupElement this[int index]
    {
        get => BaseGet(index) as ServiceGroupElement;
        set
        {
            if (BaseGet(index) != null) BaseRemoveAt(index);
            BaseAdd(index, value);
        }
    }

    public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;
    protected override string ElementName => "group";

    public override bool IsReadOnly() => false;

    protected override bool IsElementName(string elementName) =>
        elementName.Equals("group", StringComparison.InvariantCultureIgnoreCase);

    protected override ConfigurationElement CreateNewElement() => new ServiceGroupElement();
    protected override object GetElementKey(ConfigurationElement element) =>
        ((ServiceGroupElement)element).Name;
}
