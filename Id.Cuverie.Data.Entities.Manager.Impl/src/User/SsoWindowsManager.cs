/*
 * Manages ssowin rows, which link a domain and Windows user name to a user code, and resolves that
 * link. GetUser joins ssowin to utilis on CODUTI_UT and returns the user row. GetUserCode reads
 * the code from ssowin alone, without touching utilis.
 */
using AbstractEf = BriroDor.EntityFramework.Base.AbstractManager<Id.Cuverie.Data.Entities.Model.ssowin, uint>;

using Id.Common.Base;
using Id.Common.Query;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

using System.Threading.Tasks;

namespace Id.Cuverie.Data.Entities.Manager.Impl.User
{
    public class SsoWindowsManager : AbstractEf, ISsoWindowsManager
    {

        public override uint GetKey(ssowin obj)
        {
            return obj != null ? obj.NUMENR_XX : 0;
        }


        /// <summary>
        /// Returns null when no link matches, or when the linked code has no utilis row, because
        /// the inner join drops such links.
        /// </summary>
        public async Task<utilis?> GetUser(ILanteNiaDal dal, string domain, string user)
        {
            var query = ((IEfDal)dal).Context.Set<ssowin>()
                                    .Join(((IEfDal)dal).Context.Set<utilis>(),
                                            assoc => assoc.CODUTI_UT,
                                            ut => ut.CODUTI_UT,
                                            (assoc, ut) => new { assoc, ut })
                                   .Where(assoc => assoc.assoc.DOMAIN_XX.Equals(domain) && assoc.assoc.WINUSR_XX.Equals(user))
                                   .Select(assoc => assoc.ut);
            
            // If several links match, FirstOrDefaultAsync picks one without a defined order.
            return await query.FirstOrDefaultAsync();
        }

        /// <summary>
        /// Returns null when no link matches, even though the declared type is a non-nullable
        /// string.
        /// </summary>
        public async Task<string> GetUserCode(ILanteNiaDal dal, string domain, string user)
        {
            return await ((IEfDal)dal).Context.Set<ssowin>()
                                    .Where(assoc => assoc.DOMAIN_XX.Equals(domain) && assoc.WINUSR_XX.Equals(user))
                                    .Select(assoc => assoc.CODUTI_UT)
                                    .FirstOrDefaultAsync();
        }
    }
}
