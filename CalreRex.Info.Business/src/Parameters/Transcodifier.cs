using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using BriroDor.Base;

namespace CalreRex.Info.Business.Parameters
{
	/// <summary>
	/// Both caches live as long as this instance and are bound to the DAL given at construction;
	/// the instance must not outlive that DAL.
	/// </summary>
	public class Transcodifier
	{
		/// <summary>
		/// Values are nullable so a code with no translation is also stored as a result.
		/// </summary>
		Cache<TranscodePk, ptrscod?> targetCache;

		Cache<TargetKey, IList<ptrscod>> reverseCache;

		public Transcodifier(IDalApports dal)
		{
			targetCache = new();
			var manager = ManagerFactory.GetManager<ITranscodeManager>();
			targetCache.OnMiss = async (TranscodePk key) => await manager.GetByCode(dal.Dal, key).GetObjectAsync().ConfigureAwait(false);

			reverseCache = new();
			reverseCache.OnMiss = async k =>
			{
				var opt = new FindOptions();
				opt.Where(Criteria.Equals(PtrscodFields.TYPDON_TC, k.Type))
					.And(Criteria.Equals(PtrscodFields.ANNEEV_XX, k.Year))
					.And(Criteria.Equals(PtrscodFields.COD001_TC, k.TargetCode1))
					.And(Criteria.Equals(PtrscodFields.COD002_TC, k.TargetCode2))
					.And(Criteria.Equals(PtrscodFields.COD003_TC, k.TargetCode3));

				return await manager.GetAllAsync(dal.Dal, opt).ConfigureAwait(false);
			};
		}

		/// <summary>
		/// Donne le code cible dans l'application correspondant
		/// au code source du libellé qu'on veut transcoder
		/// </summary>
		/// <param name="type">le type de données</param>
		/// <param name="code">code dont on veut obtenir le code cible</param>
		/// <returns></returns>
		public async Task<string> GetTarget(CodeType type, string code)
		{
			// Lookups always use an empty year, so year-specific translation rows are never
			// matched.
			var entity = await targetCache.Get(new TranscodePk
			{
				Type = type.Description(),
				Year = string.Empty,
				Code1 = code
			});

			// An untranslated code is returned unchanged, e.g. "ABC" with no row gives "ABC".
			return entity?.COD001_TC ?? code;
		}

		/// <summary>
		/// Retourne la liste des codes source correspondant
		/// au code cible pour un code donné
		/// </summary>
		/// <param name="type">le type de données</param>
		/// <param name="code">code dont on veut récupérer le code source</param>
		/// <returns></returns>
		public async Task<IList<string>> GetSource(CodeType type, string code)
		{
			// Only the first target code is matched; the second and third must be empty.
			var result = await reverseCache.Get(new TargetKey(type.Description(), string.Empty, code, "", ""));
			if (result == null || result.Count == 0)
			{
				// With no matching source, the code itself is returned as its only source,
				// mirroring GetTarget.
				return new List<string> { code };
			}

			return result.Select(t => t.XCLE01_TC).ToList();
		}

		/// <summary>
		/// A record so that equal field values give equal cache keys.
		/// </summary>
		private record TargetKey(string Type, string Year, string TargetCode1, string TargetCode2 = "", string TargetCode3 = "")
		{
		}
	}
}
