/*
 * Configuration collection of ServiceHostsFileElement items, read from "hostsFile" child tags,
 * where the case of the tag name is ignored. Items are keyed by their Uri. As a BasicMap, children
 * are listed directly without add/remove/clear tags. It stays editable at runtime.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Represent a collection of hosts files.
    /// </summary>
    [ConfigurationCollection(typeof (ServiceHostsFileElement))]
    public class ServiceHostsFilesElementCollection : ConfigurationElementCollection
    {
        public ServiceHostsFileElement this[int index]
        {
            get => BaseGet(index) as ServiceHostsFileElement;
            set
            {
                if (BaseGet(index) != null) BaseRemoveAt(index);
                // Inserts at the same index the removed element held.
                BaseAdd(index, value);
            }
        }

        public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;
        protected override string ElementName => "hostsFile";

        public override bool IsReadOnly() => false;

        protected override bool IsElementName(string elementName) =>
            elementName.Equals("hostsFile", StringComparison.InvariantCultureIgnoreCase);

        protected override ConfigurationElement CreateNewElement() => new ServiceHostsFileElement();
        protected override object GetElementKey(ConfigurationElement element) =>
            ((ServiceHostsFileElement) element).Uri;
    }
}
