/*
 * Reads third-party rows (ptiersp) through Entity Framework for the harvester role.
 * GetThirdsByCodes narrows the set with the inherited AddFiltres and joins each third to ptypliv
 * on CODTLI_TL. It then keeps the requested CODTIE_TI codes and wraps each distinct pair in a
 * Harvester. GetHarvesters returns distinct active rows flagged TIELIV_TI after the same
 * AddFiltres step. Both cast the DAL to IEfDal, so they need an Entity Framework-backed DAL.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Id.Common.Query;
using System;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
	public class HarvesterManager : ThirdManager, IHarvesterManager
	{
		#region IHarvesterManager Members

		public override async Task<IList<Entity>> GetThirdsByCodes(ILanteNiaDal dal, IList<string> id, CompanyTypeFilter typeSoc, UserContext context)
		{
			var dataIdSys = (IEfDal)dal;

			var ptiersps = dataIdSys.Context.Set<ptiersp>();

			IQueryable<ptiersp> qPtiers = ptiersps.AsQueryable();

			qPtiers = (await AddFiltres(dataIdSys, qPtiers, typeSoc, context, null));
			var ptypeLivs = dataIdSys.Context.Set<ptypliv>().DefaultIfEmpty();

			// Pairs each filtered third with the ptypliv rows that share its CODTLI_TL code.
			var joinPtiers = qPtiers.Join(ptypeLivs, ptiers => new { ptiers.CODTLI_TL }, ptypeli => new { ptypeli.CODTLI_TL }, (ptiers, ptypeli) => new { Ptiers = ptiers, Ptypeli = ptypeli });
			// Contains becomes a set test in the query, so an empty code list returns no rows.
			var whereResult = joinPtiers.Where(transparentIdentifier0 => id.Contains(transparentIdentifier0.Ptiers.CODTIE_TI));
			// Distinct drops duplicate third/type pairs, and ToList runs the query synchronously.
			var distinctPtiers = whereResult.Select(transparentIdentifier0 => new { transparentIdentifier0.Ptiers, transparentIdentifier0.Ptypeli }).Distinct().ToList();

			IList<Entity> l = new List<Entity>();

			foreach (var item in distinctPtiers)
			{
				var harvester = new Harvester();
				harvester.Third = item.Ptiers;
				harvester.type = item.Ptypeli;
				l.Add(harvester);
			}

			return l;
		}

		public async Task<IList<ptiersp>> GetHarvesters(ILanteNiaDal dal, CompanyTypeFilter typeSoc, UserContext context, ThirdFilter filter=null)
		{
			var dataIdSys = (IEfDal)dal;

			var q = dataIdSys.Context.Set<ptiersp>().Where(x => x.TIELIV_TI && x.ACTIVE_XX);

			// The optional filter is passed on as given, null when the caller omits it.
			q = (await AddFiltres(dataIdSys, q,typeSoc, context, filter)).Distinct();


			return await q.ToListAsync();
		}
		#endregion
	}
}
