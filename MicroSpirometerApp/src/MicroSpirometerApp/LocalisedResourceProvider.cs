/*
 * Adapts a ResourceManager to IResourceProvider and returns "??" instead of null for any id the
 * resources lack.
 */
using System.Text;

using FenvoRo.Common;
using System.Resources;

namespace MicroSpirometerApp
{
    public class LocalisedResourceProvider : FenvoRo.Common.IResourceProvider
    {
        private ResourceManager rm;

        public LocalisedResourceProvider(ResourceManager rm)
        {
            this.rm = rm;
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IResourceProvider reference.
        /// </summary>
        string IResourceProvider.GetString(string id)
        {
            string s = rm.GetString(id);
            if (s == null)
                s = "??";

            return s;
        }
    }
}
