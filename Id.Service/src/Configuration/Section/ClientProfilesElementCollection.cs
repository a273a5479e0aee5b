/*
 * Configuration collection of client profiles, each read from a child element named 'profile' in
 * any letter case and keyed by its Name. IsReadOnly returns false, so the collection can be
 * changed at run time through the indexer.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section;

[ConfigurationCollection(typeof(ClientProfileElement))]
public class ClientProfilesElementCollection : ConfigurationElementCollection
{
    public ClientProfileElement this[int index]
    {
        get => BaseGet(index) as ClientProfileElement;
        // Replaces the element at the given index: an existing one is removed first, then the new
        // one is inserted at that same position.
        set
        {
            if (BaseGet(index) != null) BaseRemoveAt(index);
            BaseAdd(index, value);
        }
    }

    public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;


    protected override string ElementName => "profile";

    public override bool IsReadOnly()
    {
        return false;
    }

    protected override bool IsElementName(string elementName)
    {
        return elementName.Equals("profile", StringComparison.InvariantCultureIgnoreCase);
    }

    protected override ConfigurationElement CreateNewElement()
    {
        return new ClientProfileElement();
    }

    protected override object GetElementKey(ConfigurationElement element)
    {
        return ((ClientProfileElement)element).Name;
    }
}
