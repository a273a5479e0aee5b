/*
 * Configuration collection of ServiceEndpointConfigurationElement items, built from "endpoint"
 * child tags, compared case-insensitively, and keyed by each endpoint's Name. BasicMap lists
 * children directly, with no add/remove/clear tags. IsReadOnly returns false so code can change
 * it.
 */
using System;
using System.Configuration;

namespace Id.Service.Configuration.Section
{
    /// <summary>
    /// Represent a collection of endpoints.
    /// </summary>
    [ConfigurationCollection(typeof (ServiceEndpointConfigurationElement))]
    public class ServiceEndpointsCollectionElement : ConfigurationElementCollection
    {
        public ServiceEndpointConfigurationElement this[int index]
        {
            get => BaseGet(index) as ServiceEndpointConfigurationElement;
            set
            {
                // Drops the current element at the index first, so the new value takes its place
                // rather than shifting it.
                if (BaseGet(index) != null) BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;
        protected override string ElementName => "endpoint";

        public override bool IsReadOnly() => false;

        protected override bool IsElementName(string elementName) =>
            elementName.Equals("endpoint", StringComparison.InvariantCultureIgnoreCase);

        protected override ConfigurationElement CreateNewElement() => new ServiceEndpointConfigurationElement();
        protected override object GetElementKey(ConfigurationElement element) =>
            ((ServiceEndpointConfigurationElement) element).Name;
    }
}
