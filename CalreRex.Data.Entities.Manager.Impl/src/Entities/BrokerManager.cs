/*
 * Lists active brokers. It builds a query over ptiersp rows flagged TIECOU_TI and ACTIVE_XX, lets
 * the inherited AddFiltres narrow it, then removes duplicates and runs it.
 */
using CalreRex.Data.Base.Model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities;

public class BrokerManager : ThirdManager, IBrokerManager, IThirdManager
{
    public async Task<IList<ptiersp>> GetBrokers(ILanteNiaDal dal, CompanyTypeFilter companyType, UserContext context, ThirdFilter filter = null)
    {
        // The cast throws unless dal is an IEfDal, whose EF Core context supplies the ptiersp set.
        IEfDal efDal = (IEfDal)dal;
        IQueryable<ptiersp> queryable = from x in efDal.Context.Set<ptiersp>()
            where x.TIECOU_TI && x.ACTIVE_XX
            select (x);
        return await (await AddFiltres(efDal, queryable, companyType, context, filter)).Distinct().ToListAsync();
    }
}
