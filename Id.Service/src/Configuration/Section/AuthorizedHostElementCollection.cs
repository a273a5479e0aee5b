/*
 * Configuration collection of AuthorizedHostElement items, one per child tag named "host", matched
 * case-insensitively. Items are keyed by HostName. As a BasicMap, children appear directly instead
 * of through add/remove/clear tags. It is not read-only, so code may edit it.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Represent an annotation service.
    /// </summary>
    [ConfigurationCollection(typeof (AuthorizedHostElement))]
    public class AuthorizedHostElementCollection : ConfigurationElementCollection
    {
        public AuthorizedHostElement this[int index]
        {
            get => BaseGet(index) as AuthorizedHostElement;
            set
            {
                // Replaces an element in place: any element at the index is removed before the new
                // one goes into the same position.
                if (BaseGet(index) != null) BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;
        protected override string ElementName => "host";

        public override bool IsReadOnly() => false;

        protected override bool IsElementName(string elementName) =>
            elementName.Equals("host", StringComparison.InvariantCultureIgnoreCase);

        protected override ConfigurationElement CreateNewElement() => new AuthorizedHostElement();

        protected override object GetElementKey(ConfigurationElement element) =>
            ((AuthorizedHostElement) element).HostName;
    }
}
