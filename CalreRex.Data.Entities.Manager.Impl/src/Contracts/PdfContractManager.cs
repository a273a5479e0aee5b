/*
 * Reads contract PDF rows (pcttdoc) straight from the Entity Framework context behind the dal,
 * with each lookup gated by EntityRights.HasCompany for the caller. GetPdf returns full rows for
 * one contract, GetPdfIdentifiers returns only identifier and checksum pairs, and GetPdfFromNum
 * returns one row by record number. A null result means access was refused or, for GetPdfFromNum,
 * no row matched.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Rights;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts;

/// <inheritdoc cref="IPdfContractManager" />
public class PdfContractManager : AbstractManager<pcttdoc, uint>, IPdfContractManager
{
    /// <inheritdoc />
    public override uint GetKey(pcttdoc obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <inheritdoc />
    public async Task<IList<pcttdoc>?> GetPdf(ILanteNiaDal dal,
        string number, string company, string index, string year, string third,
        UserContext context)
    {
        // The rights check runs before any query, so a refused caller gets null, which differs
        // from the empty list returned when nothing matches.
        var access = await new EntityRights(dal, context).HasCompany(company);
        if (!access)
        {
            return null;
        }

        // The cast assumes the dal is Entity Framework backed; any other ILanteNiaDal throws
        // InvalidCastException here.
        return await ((IEfDal)dal).Context.Set<pcttdoc>()
            .Where(x => x.ANNEEV_XX.Equals(year)
                        && x.CODSOC_SO.Equals(company)
                        && x.NUMCTT_TT.Equals(number)
                        && x.CODTIE_TI.Equals(third)
                        && x.INDCTT_TT.Equals(index))
            .AsNoTracking()
            .Distinct()
            .ToListAsync();
    }

    /// <inheritdoc />
    public async Task<pcttdoc?> GetPdfFromNum(ILanteNiaDal dal, uint numEn, UserContext context)
    {
        // The company is only known once the row is loaded, so the lookup runs first and the
        // rights check follows.
        var result = await ((IEfDal)dal).Context.Set<pcttdoc>()
            .Where(x => x.NUMENR_XX == numEn)
            .AsNoTracking()
            .FirstOrDefaultAsync();

        if (result is null)
        {
            return null;
        }

        var access = await new EntityRights(dal, context).HasCompany(result.CODSOC_SO);

        return !access ? null : result;
    }

    /// <inheritdoc />
    public async Task<IList<PdfContractSumUp>?> GetPdfIdentifiers(ILanteNiaDal dal,
        string number, string company, string index, string year, string third,
        UserContext context)
    {
        var access = await new EntityRights(dal, context).HasCompany(company);
        if (!access)
        {
            return null;
        }

        var q = ((IEfDal)dal).Context.Set<pcttdoc>()
            .Where(x => x.CODSOC_SO.Equals(company)
                        && x.NUMCTT_TT.Equals(number)
                        && x.CODTIE_TI.Equals(third)
                        && x.INDCTT_TT.Equals(index));
        // Unlike GetPdf, year is optional here: a null or empty year drops the filter, so rows of
        // every year for the contract are listed.
        if (!string.IsNullOrEmpty(year))
        {
            q = q.Where(x => x.ANNEEV_XX.Equals(year));
        }

        // The projection fetches only the record number and the hash column.
        return await q.Select(x => new PdfContractSumUp
            {Identifier = x.NUMENR_XX, Checksum = x.HASHDC_XX}).ToListAsync();
    }
}
