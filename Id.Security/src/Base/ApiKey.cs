/*
 * One API key entry in the JSON key file that ApiKeyLoader reads and writes; each entry with a
 * non-empty Key becomes a stored UserLogin.
 */
using System.Collections.Generic;

namespace Id.Security.Base
{
    public class ApiKey
    {
        public string Key { get; set; }

        public string UserName { get; set; }

        public string TenantName { get; set; }

        public IList<string> AuthorizedOrigins { get; set; }

        public IList<string> RestrictToRoutes { get; set; }
	}
}
