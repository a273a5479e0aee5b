/*
 * Manages ptieidt records keyed by NUMENR_XX and lists them limited to the companies that the user
 * context's rights allow. The rights lookup runs first, and the query is built only once that
 * company list is non-empty.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Id.Common.Query;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Rights;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
	public class ThirdAccountIdentifierManager : AbstractManager<ptieidt, uint>, IThirdAccountIdentifierManager
	{
		#region IThirdAccountIdentifierManager Members

		public override uint GetKey(ptieidt obj)
		{
			return obj?.NUMENR_XX ?? 0;
		}

		public async Task<IList<ptieidt>> GetAll(ILanteNiaDal dal, UserContext context)
		{
			// Without options, null is passed on to the full overload.
			return await GetAll(dal, null, context);
		}

		public async Task<IList<ptieidt>> GetAll(ILanteNiaDal dal, FindOptions options, UserContext context)
		{
            var entityRights = new EntityRights(dal, context);
			var companies = await entityRights.GetAllCompanies(CompanyTypeFilter.Ptiers);

			// Returns null, not an empty list, when no companies are allowed, so callers must
			// check for null.
			if (companies == null || companies.Count == 0)
			{
				return null;
			}

			var dataIdSys = (IEfDal)dal;
			var q = CreateObjectQuery(dal, options, true);

			// Rows with an empty CODSOC_SO are kept whatever the rights. Any other row must belong
			// to one of the allowed companies.
			q = q.Where(x => x.CODSOC_SO.Equals("") || companies.Contains(x.CODSOC_SO));

			return await q.ToListAsync();
		}

		#endregion
	}
}
