/*
 * Assembles relation views for a third from three sources: grelent header rows, their greldet
 * component rows, and the gtiersp records of the thirds involved.
 */
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using CalreRex.Data.Solrinex.Model;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Solrinex.Manager.Impl;

public class ThirdRelationManager : AbstractManager<grelent, uint>, IThirdRelationManager
{

    public override uint GetKey(grelent obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// Relations headed by the third, each with its component thirds; with onlyExport, only the
    /// relations whose nature is flagged for export.
    /// </summary>
    public async Task<IList<ThirdRelation>> GetThirdRelations(ILanteNiaDal dal, string third, bool onlyExport = false)
    {
        var context = ((IEfDal)dal).Context;
        // Headers match on TIEENT_RE. The query stays unexecuted so the export filter can still be
        // added.
        var headers = context.Set<grelent>().Where(x => x.TIEENT_RE == third);
        if (onlyExport)
        {
            // The check becomes a correlated subquery against gnatrel, so a header with no flagged
            // nature row is dropped.
            headers = headers.Where(x => context.Set<gnatrel>().Any(n => n.CODRNT_NR == x.CODRNT_NR && n.EXPORT_NR));
        }

        var result = new List<ThirdRelation>();
        // Each header costs two more queries. They run one after another because an EF Core
        // context does not allow concurrent operations.
        foreach (var header in await headers.ToListAsync())
        {
            // The heading third is queried again for every header. It is null when no gtiersp row
            // has that code.
            var relation = new ThirdRelation
            {
                EnteteRelation = header,
                TiersEntete = await context.Set<gtiersp>().FirstOrDefaultAsync(x => x.CODTIE_TI == third)
            };
            // This is an inner join, so a component whose CODTIE_TI has no gtiersp record is left
            // out.
            var components = await context.Set<greldet>().Where(x => x.IDRELT_RE == header.IDRELT_RE)
                .Join(context.Set<gtiersp>(), det => det.CODTIE_TI, t => t.CODTIE_TI, (det, t) => new { det, t })
                .ToListAsync();
            foreach (var component in components)
            {
                relation.TiersComposants.Add(Tuple.Create(component.det, component.t));
            }
            result.Add(relation);
        }
        return result;
    }
}
