/*
 * Manager for pcaldoc records that adds a lookup by the IDTCAL_CE identifier on top of the key
 * mapping.
 */
using System.Diagnostics.CodeAnalysis;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation;

public class PdfBillingDocumentManager : AbstractManager<pcaldoc, uint>, IPdfBillingDocumentManager
{
    public override uint GetKey(pcaldoc? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// The dal must be an IEfDal, or the cast throws InvalidCastException.
    /// </summary>
    public async Task<pcaldoc?> GetPdf(BriroDor.Base.ILanteNiaDal dal, string identifier)
    {
        // The match on IDTCAL_CE is exact, and the result is the first match or null. AsNoTracking
        // leaves the entity untracked, so later edits are not saved by the context.
        return await ((IEfDal)dal).Context.Set<pcaldoc>().Where(x => x.IDTCAL_CE == identifier).AsNoTracking()
            .FirstOrDefaultAsync();
    }
}
