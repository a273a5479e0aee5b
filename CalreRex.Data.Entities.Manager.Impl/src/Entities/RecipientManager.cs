/*
 * Returns distinct active ptiersp rows flagged TIEDST_TI. They are narrowed by the inherited
 * AddFiltres step using the company type, user context and optional filter, and the query runs
 * asynchronously.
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

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
	public class RecipientManager : ThirdManager, IRecipientManager
	{
		#region IRecipientManager Members

		public async Task<IList<ptiersp>> GetRecipients(ILanteNiaDal dal, CompanyTypeFilter companyType, UserContext context, ThirdFilter filter = null)
		{
			var dataIdSys = (IEfDal)dal;

			var q = dataIdSys.Context.Set<ptiersp>().Where(x => x.TIEDST_TI && x.ACTIVE_XX);

			q = (await AddFiltres(dataIdSys, q, companyType, context, filter)).Distinct();

			return await q.ToListAsync();
		}
		
		#endregion
	}
}
