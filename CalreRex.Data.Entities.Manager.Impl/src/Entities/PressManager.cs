/*
 * Reads press-related data through Entity Framework. GetPresses returns distinct active ptiersp
 * rows flagged TIEPRE_TI after the inherited AddFiltres step. GetAssociatedCenters lists the
 * distinct center codes linked to a single third.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Base.Model;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
	public class PressManager : ThirdManager, IPressManager
	{
		public async Task<IList<ptiersp>> GetPresses(ILanteNiaDal dal, CompanyTypeFilter companyType, UserContext context, ThirdFilter filter = null)
		{
			var dataIdSys = (IEfDal)dal;

			var q = dataIdSys.Context.Set<ptiersp>().Where(x => x.TIEPRE_TI && x.ACTIVE_XX);

			q = (await AddFiltres(dataIdSys, q,companyType, context, filter)).Distinct();

			return await q.ToListAsync();
		}

		public async Task<IList<string>> GetAssociatedCenters(ILanteNiaDal dal, string press)
		{
			var dataIdSys = (IEfDal)dal;
			var recipients = dataIdSys.Context.Set<ptiersp>();
			var centers = dataIdSys.Context.Set<pcentre>();

			// Inner join of thirds to centers on CODTIE_TI = CTIERS_CN, keeping only the given
			// third. A third with no centers gives an empty list, and Distinct removes repeated
			// center codes.
			var q = recipients.Join(
					centers,
					tiers => tiers.CODTIE_TI,
					centre => centre.CTIERS_CN,
					(tiers, centre) => new
					{
						tiers = tiers,
						centre = centre
					}).Where(transparentIdentifier0 => transparentIdentifier0.tiers.CODTIE_TI.Equals(press))
					.Select(transparentIdentifier0 => transparentIdentifier0.centre.CODCEN_CN)
					.Distinct().ToListAsync();

			return await q;
		}
	}
}
