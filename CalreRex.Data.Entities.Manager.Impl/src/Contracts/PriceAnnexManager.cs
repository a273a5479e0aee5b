/*
 * Builds the price annexes of one year. Headers come from the base queryable shaped by
 * FindOptions, then the article lines, ordered by ORDCOL_AN, and the rubric lines of those annex
 * codes are loaded and grouped under each header by CODANX_AN.
 */
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Id.Common.Query;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts;

/// <inheritdoc cref="IPriceAnnexManager" />
public class PriceAnnexManager : AbstractManager<panxent, uint>, IPriceAnnexManager
{
    /// <inheritdoc />
    public override uint GetKey(panxent obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <inheritdoc />
    public async Task<IList<PriceAnnex>> GetAppendices(ILanteNiaDal dal, string year, FindOptions options)
    {
        var context = ((IEfDal)dal).Context;
        var headers = await CreateQueryable(dal, options).Where(x => x.ANNEEV_XX == year).ToListAsync();
        // EF translates codes.Contains into an IN filter, so an empty header list gives empty line
        // queries.
        var codes = headers.Select(x => x.CODANX_AN).ToList();
        // Article and rubric lines are read once for all the annexes of the year.
        var articles = await context.Set<panxdet>().Where(x => x.ANNEEV_XX == year && codes.Contains(x.CODANX_AN))
            .OrderBy(x => x.ORDCOL_AN).ToListAsync();
        var rubrics = await context.Set<panxrub>().Where(x => x.ANNEEV_XX == year && codes.Contains(x.CODANX_AN))
            .ToListAsync();

        // Grouping happens in memory, and the header order follows the header query. A header with
        // no lines gets empty lists, and articles keep their ORDCOL_AN order.
        return headers.Select(h => new PriceAnnex
        {
            Header = h,
            Articles = articles.Where(a => a.CODANX_AN == h.CODANX_AN).ToList(),
            Rubrics = rubrics.Where(r => r.CODANX_AN == h.CODANX_AN).ToList()
        }).ToList();
    }
}
