/*
 * Configuration collection of client groups, each read from a child element named 'group' in any
 * letter case and keyed by its Name. IsReadOnly returns false, so the collection can be changed at
 * run time through the indexer.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section;

[ConfigurationCollection(typeof(ClientGroupElement))]
public class ClientGroupsElementCollection : ConfigurationElementCollection
{
    public ClientGroupElement this[int index]
    {
        get => BaseGet(index) as ClientGroupElement;
        // Replaces the element at the given index: an existing one is removed first, then the new
        // one is inserted at that same position.
        set
        {
            if (BaseGet(index) != null) BaseRemoveAt(index);
            BaseAdd(index, value);
        }
    }

    public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;


    protected override string ElementName => "group";

    public override bool IsReadOnly()
    {
        return false;
    }

    protected override bool IsElementName(string elementName)
    {
        return elementName.Equals("group", StringComparison.InvariantCultureIgnoreCase);
    }

    protected override ConfigurationElement CreateNewElement()
    {
        return new ClientGroupElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        return ((ClientGroupElement)element).Name;
    }
}
