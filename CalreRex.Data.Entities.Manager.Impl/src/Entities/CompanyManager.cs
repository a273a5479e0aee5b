/*
 * Gives company (psociet) records keyed access through the base manager, using NUMENR_XX as the
 * key. It also lists company codes through the base's option-filtered query, which needs an Entity
 * Framework backed DAL.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Impl.Entities
{
    public class CompanyManager : AbstractManager<psociet, UInt32>, ICompanyManager
    {
        public async Task<IList<string>> GetAllCodes(ILanteNiaDal dal, FindOptions options)
        {
            var efDal = (IEfDal)dal;
            // Only CODSOC_SO is projected, so just the codes are fetched.
            return await CreateObjectQuery(dal, options, true).Select(soc => soc.CODSOC_SO).ToListAsync();
        }

        public override uint GetKey(psociet obj)
        {
            // A null company yields key 0.
            return (obj != null) ? obj.NUMENR_XX : 0;
        }
    }
}
