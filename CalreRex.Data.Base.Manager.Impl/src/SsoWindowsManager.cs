/*
 * Maps a Windows domain and account name to an application user through bssowin association rows.
 * It returns either the user code or the full butilis record. Both lookups cast the DAL to IEfDal
 * and take the first match, giving null when no association exists.
 */
using System.Linq.Expressions;
using CalreRex.Data.Base.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Base.Manager.Impl;

public class SsoWindowsManager : AbstractManager<bssowin, uint>, ISsoWindowsManager
{
    public override uint GetKey(bssowin? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// Projects only CODUTI_UT, so no butilis row is read or needed here.
    /// </summary>
    public async Task<string?> GetUserCode(ILanteNiaDal dal, string domain, string user)
    {
        return await ((IEfDal)dal).Context.Set<bssowin>().Where(assoc => assoc.DOMAIN_XX.Equals(domain) && assoc.WINUSR_XX.Equals(user))
            .Select(assoc => assoc.CODUTI_UT).FirstOrDefaultAsync();
    }

    /// <summary>
    /// Inner join on CODUTI_UT: an association whose user code has no butilis row yields null, even
    /// though GetUserCode would still return that code.
    /// </summary>
    public async Task<butilis?> GetUser(ILanteNiaDal dal, string domain, string user)
    {
        return await ((IEfDal)dal).Context.Set<bssowin>().Join(((IEfDal)dal).Context.Set<butilis>(),
                assoc => assoc.CODUTI_UT, utilis => utilis.CODUTI_UT, (assoc, utilis) => new { assoc, utilis })
            .Where(a => a.assoc.DOMAIN_XX.Equals(domain) && a.assoc.WINUSR_XX.Equals(user)).Select(a => a.utilis)
            .FirstOrDefaultAsync();
    }
}
