/*
 * Opens a resource embedded in an assembly, finding both the assembly and the resource from the
 * handler's Uri.
 */
using System;
using System.IO;
using System.Reflection;

namespace Id.Common.Io.Resources
{
    public class AssemblyResourceHandler : AbstractResourceHandler
    {
        public override Stream GetStream()
        {
            String[] parts = ResourceHelper.RemoveProtocol(Uri.ToString()).Split('/');
            // Once the protocol is stripped, the Uri must split into exactly three slash-separated
            // parts; any other count raises a UriFormatException.
            if (parts == null || parts.Length != (3))
            {
                throw new UriFormatException("Invalid uri for assembly resource " + Uri.ToString());
            }

            Assembly assembly = Assembly.Load(parts[0]);
            if (assembly == null)
            {
                throw new FileNotFoundException("Cannot load assembly " + parts[0]);
            }

            // The last two parts are joined with a dot to form the manifest resource name, so
            // parts Lib, Res and a.txt load resource Res.a.txt from assembly Lib.
            String path = parts[1] + "." + parts[2];

            Stream stream = assembly.GetManifestResourceStream(path);
            if (stream == null)
            {
                throw new IOException("Cannot load resource from " + Uri.ToString());
            }

            return stream;
        }
    }
}
