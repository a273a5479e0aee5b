/*
 * Picks an IResourceHandler implementation for a URI by its scheme and returns a fresh instance
 * with the URI assigned. The scheme table is fixed in the static constructor: assembly maps to
 * AssemblyResourceHandler, while http, https and ftp map to UrlResourceHandler, and any other or
 * missing scheme falls back to AssemblyResourceHandler.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Metadata;

namespace Id.Common.Io.Resources;

public class ResourceHandlerFactory
{
    internal class HandlerCreator
    {
        private ConstructorInfo constructor;

        public HandlerCreator(Type type)
        {
            // Requiring a public parameterless constructor here makes a bad registration fail when
            // the table is built, not on first use.
            var ctor = type.GetConstructor(Type.EmptyTypes);
            if (ctor == null)
            {
                throw new ArgumentException(type.FullName + " must have a default constructor");
            }
            constructor = ctor;
        }

        public IResourceHandler Create(Uri uri)
        {
            var handler = (IResourceHandler)constructor.Invoke([]);
            handler.Uri = uri;
            return handler;
        }
    }

    static private IDictionary<string, HandlerCreator> Handlers;
    static private HandlerCreator DefaultHandler;

    static ResourceHandlerFactory()
    {
        Handlers = new Dictionary<string, HandlerCreator>();
        Handlers.Add("assembly", new HandlerCreator(typeof(AssemblyResourceHandler)));
        Handlers.Add("http", new HandlerCreator(typeof(UrlResourceHandler)));
        Handlers.Add("https", new HandlerCreator(typeof(UrlResourceHandler)));
        Handlers.Add("ftp", new HandlerCreator(typeof(UrlResourceHandler)));

        DefaultHandler = new HandlerCreator(typeof(AssemblyResourceHandler));
    }

    public IResourceHandler CreateHandler(Uri uri)
    {
        var scheme = ResourceHelper.GetProtocol(uri);
        HandlerCreator hc;

        if (!string.IsNullOrEmpty(scheme))
        {
            if (Handlers.TryGetValue(scheme, out hc))
            {
                return hc.Create(uri);
            }
        }
        return DefaultHandler.Create(uri);
    }
}
