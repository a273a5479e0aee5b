/*
 * Base for resource handlers: keeps the resource Uri and leaves opening its stream to each
 * subclass.
 */
using System;
using System.IO;

namespace Id.Common.Io.Resources
{
    public abstract class AbstractResourceHandler : IResourceHandler
    {
        public Uri Uri { get; set; }

        protected AbstractResourceHandler()
        {
        }

        public abstract Stream GetStream();
    }
}
