/*
 * Reads attestation documents (patsdoc) for a company and attestation type. One query lists the
 * third and year of each match, for one year or for all years. Another fetches a single document
 * for a company, type, year and third, without tracking.
 */
using CalreRex.Data.Entities.Manager.Facturation.Attestation;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Attestation;

public class AttestationDocumentManager : AbstractManager<patsdoc, uint>, IAttestationDocumentManager
{
    public override uint GetKey(patsdoc? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    public async Task<IList<AttestationDocument>> GetDocumentAbstracts(ILanteNiaDal dal, string company, string type,
        string? year = null)
    {
        var query = ((IEfDal)dal).Context.Set<patsdoc>()
            .Where(doc => doc.CODSOC_SO.Equals(company) && doc.TYPATS_XX.Equals(type));
        // A null or empty year leaves the year unfiltered, so every year is returned.
        if (!string.IsNullOrEmpty(year))
        {
            query = query.Where(x => x.ANNEEV_XX.Equals(year));
        }

        // Only third and year are projected, so the document contents are not read.
        return await query.Select(doc => new AttestationDocument
        {
            Third = doc.CODTIE_TI,
            Year = doc.ANNEEV_XX
        }).ToListAsync();
    }

    public async Task<patsdoc?> GetPdf(ILanteNiaDal dal, string company, string type, string year, string third)
    {
        // Null when nothing matches, and the result is untracked, so later changes to it are not
        // seen by the context.
        return await ((IEfDal)dal).Context.Set<patsdoc>()
            .Where(x => x.CODSOC_SO.Equals(company) && x.TYPATS_XX.Equals(type) && x.ANNEEV_XX.Equals(year) &&
                        x.CODTIE_TI.Equals(third)).AsNoTracking().FirstOrDefaultAsync();
    }
}
