using System;
using System.IO;

namespace Id.Common.Io.Resources
{
    /// <summary>
    /// Opens the resource named by Uri.
    /// </summary>
    public interface IResourceHandler
    {
        Uri Uri { get; set; }

        Stream GetStream();
    }
}
