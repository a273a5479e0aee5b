using CalreRex.Common.Tools.Service;

using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Info.Model.Entities;
using BriroDor.Base;
using Id.Common.Query;
using Id.Common.Query.Criteria;

namespace CalreRex.Info.Business.Entities;

public class EntityIdentifierHelper
{
	ILanteNiaDal dal;

	public EntityIdentifierHelper(ILanteNiaDal dal)
	{
		this.dal = dal;
	}

	/// <summary>
	/// Crée une finoption pour rechecher via un quelconque tiers
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public FindOptions CreateFindOptions(EntityIdentifier id)
	{
		FindOptions findOption = new FindOptions();
		// Matches one third party exactly on the column chosen by the identifier's source.
		findOption.AddCriterion([Criteria.Equals(GetTiersColumnName(id.Source.ConvertIdentityType()), id.ThirdCode)]);
		return findOption;
	}

	/// <summary>
	/// Retourne le libellé de colonne à utiliser dans les requêtes en fonction du type d'indentifiant
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public string GetTiersColumnName(IdentityType type)
	{
		// Unknown types fall back to the third-party code column, the same as Internal.
		return type switch
		{
			IdentityType.Solrinex => "GRTCOD_XX",
			IdentityType.Gfa => "GFACOD_XX",
			IdentityType.Internal => "CODTIE_TI",
			IdentityType.External => "EXTCOD_XX",
			_ => "CODTIE_TI"
		};
	}

	/// <summary>
	/// Groups codes by source so that one query covers all of them; sources outside the four known
	/// ones are searched as internal codes.
	/// </summary>
	public async Task<IList<string>> GetTiers<TpManager>(IList<Model.Entities.EntityIdentifier> ids) where TpManager : class, IThirdManager
	{
		// Retrieve the manager
		var manager = ManagerFactory.GetManager<TpManager>();

		// Lists of third codes for each identifier type
		var solrinexIds = new List<string>();
		var gfaIds = new List<string>();
		var internalIds = new List<string>();
		var externalIds = new List<string>();

		foreach (var id in ids)
		{
			switch (id.Source.ConvertIdentityType())
			{
				case Common.Tools.Service.IdentityType.Solrinex:
					solrinexIds.Add(id.ThirdCode);
					break;
				case Common.Tools.Service.IdentityType.Gfa:
					gfaIds.Add(id.ThirdCode);
					break;
				case Common.Tools.Service.IdentityType.Internal:
					internalIds.Add(id.ThirdCode);
					break;
				case Common.Tools.Service.IdentityType.External:
					externalIds.Add(id.ThirdCode);
					break;
				default:
					// Keeps this default in step with GetTiersColumnName, which maps unknown types
					// to the same column.
					internalIds.Add(id.ThirdCode);
					break;
			}
		}

		var criterions = new List<IQueryCriterion>();

		if (solrinexIds.Count > 0)
		{
			criterions.Add(Criteria.In("GRTCOD_XX", solrinexIds));
		}

		if (gfaIds.Count > 0)
		{
			criterions.Add(Criteria.In("GFACOD_XX", gfaIds));
		}

		if (internalIds.Count > 0)
		{
			criterions.Add(Criteria.In("CODTIE_TI", internalIds));
		}

		if (externalIds.Count > 0)
		{
			criterions.Add(Criteria.In("EXTCOD_XX", externalIds));
		}

		// An empty ids list returns null rather than an empty list, so callers must check for
		// null.
		if (criterions.Count == 0)
			return null;

		FindOptions findOption = new FindOptions();
		// With several sources the IN clauses are ORed, so a code matches under any of its
		// sources, e.g. two SOLRINEX ids and one external id give GRTCOD_XX IN (a,b) OR EXTCOD_XX IN
		// (c).
		if (criterions.Count == 1)
		{
			findOption.AddCriterion([criterions[0]]);
		}
		else
		{
			findOption.AddCriterion([Criteria.Or(criterions)]);
		}

		return await manager.GetThirdCodes(dal, findOption);
	}

	/// <summary>
	/// External has no centre column and maps to the centre code, as any other unlisted type does.
	/// </summary>
	public string GetCentreColumnName(IdentityType type)
	{
		return type switch
		{
			IdentityType.Solrinex => "GRTCOD_XX",
			IdentityType.Gfa => "GFACOD_XX",
			IdentityType.Internal => "CODCEN_CN",
			_ => "CODCEN_CN"
		};
	}

	public async Task<string?> GetCentre(string centre, IdentityType type)
	{
		var option = Criteria.Equals(GetCentreColumnName(type), centre);

		var manager = ManagerFactory.GetManager<ICenterManager>();

		FindOptions findOption = new FindOptions();
		findOption.AddCriterion([option]);

		var centres = await manager.GetCenterCodes(dal, findOption);
		// When several centres match, only the first returned is used.
		if (centres == null || centres.Count == 0)
		{
			return null;
		}

		// Return the centre code
		return centres[0];
	}

	public async Task<IList<string>> GetTiers<TpManager>(IList<string> ids, IdentityType type) where TpManager : class, IThirdManager
	{
		// Retrieve the manager
		var manager = ManagerFactory.GetManager<TpManager>();
		return await GetTiers(ids, type, manager);
	}

	/// <summary>
	/// Passing the manager lets a caller reuse one instead of fetching it from the factory on each
	/// call.
	/// </summary>
	public async Task<IList<string>> GetTiers<TpManager>(IList<string> ids, IdentityType type, TpManager manager) where TpManager : class, IThirdManager
	{
		var option = Criteria.In(GetTiersColumnName(type), ids);

		FindOptions findOption = new FindOptions();
		findOption.AddCriterion([option]);

		return await manager.GetThirdCodes(dal, findOption);
	}

	public async Task<string?> GetTiers<TpManager>(string id, IdentityType type) where TpManager : class, IThirdManager
	{
		// Retrieve the manager
		var manager = ManagerFactory.GetManager<TpManager>();
		return await GetTiers(id, type, manager);
	}

	public async Task<string?> GetTiers<TpManager>(string ids, IdentityType type, TpManager manager) where TpManager : class, IThirdManager
	{
		var option = Criteria.Equals(GetTiersColumnName(type), ids);

		FindOptions findOption = new FindOptions();
		findOption.AddCriterion([option]);

		var codes = await manager.GetThirdCodes(dal, findOption);

		// Null or empty results give null; extra matches beyond the first are ignored.
		return codes?.FirstOrDefault();
	}
}
