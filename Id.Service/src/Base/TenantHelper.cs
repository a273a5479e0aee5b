/*
 * Lists tenant names from the configured connection strings. A name ending in the suffix yields
 * the part before it, and a name equal to the suffix without its leading underscore yields an
 * empty string.
 */
using System.Configuration;

namespace Id.Service.Base;
public class TenantHelper
{
	private string? defaultEntities;
	private readonly string entitiesSuffix = "_Entities";

	public TenantHelper(string? entitiesSuffix = null)
	{
		if (entitiesSuffix != null)
		{
			this.entitiesSuffix = entitiesSuffix;
		}

		if (this.entitiesSuffix.StartsWith("_"))
		{
			defaultEntities = this.entitiesSuffix[1..];
		}
	}

	public IEnumerable<string> GetTenants()
	{
		var csSection = ConfigurationManager.ConnectionStrings;

		for (int i = 0; i < csSection.Count; i++)
		{
			var cs = csSection[i];
			if (cs.Name.EndsWith(entitiesSuffix))
			{
				// With the default suffix, "Shop_Entities" yields "Shop" and "Entities" yields an
				// empty string.
				yield return cs.Name[..^entitiesSuffix.Length];
			}
			else
			{
				if (cs.Name.Equals(defaultEntities))
				{
					yield return string.Empty;
				}
			}
		}
	}
}
