/*
 * Reads batch rows (prolot) keyed by NUMENR_XX, and computes stock per batch in a single database
 * query. That query starts from mvtlot movements and joins them to prolot on product, batch and
 * CODTIE_TI, and to produit on product. It groups them per batch, site and location and sums their
 * signed quantities.
 */
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace Id.Cuverie.Data.Entities.Manager.Impl.OenologicalProduct;

public class OenologicalProductManager : AbstractManager<prolot, uint>, IOenologicalProductManager
{
    public override uint GetKey(prolot obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }

    /// <summary>
    /// Real quantity of each batch per site and location: the batch movements (from dateDebut on,
    /// when given), inputs "E" added and outputs "S" taken off, with the batch and product columns.
    /// </summary>
    public async Task<IList<OenologicalProductQuantity>> GetProductsWithQuantities(ILanteNiaDal dal, string? dateDebut = null)
    {
        var context = ((IEfDal)dal).Context;
        var query = from m in context.Set<mvtlot>()
                    where dateDebut == null || m.DATMVT_ME.CompareTo(dateDebut) >= 0
                    join b in context.Set<prolot>() on new { m.CODPRO_PR, m.NUMLOT_PO, m.CODTIE_TI } equals new { b.CODPRO_PR, b.NUMLOT_PO, b.CODTIE_TI }
                    join p in context.Set<produit>() on m.CODPRO_PR equals p.CODPRO_PR
                    group m by new { m.CODTIE_TI, m.CODPRO_PR, m.NUMLOT_PO, p.POUNIS_PR, b.LOTACT_PO, b.DATLIM_PO, m.CODSIT_SE, m.CODLIE_LI } into g
                    select new OenologicalProductQuantity
                    {
                        CODTIE_TI = g.Key.CODTIE_TI,
                        CODPRO_PR = g.Key.CODPRO_PR,
                        NUMLOT_PO = g.Key.NUMLOT_PO,
                        POUNIS_PR = g.Key.POUNIS_PR,
                        LOTACT_PO = g.Key.LOTACT_PO,
                        DATLIM_PO = g.Key.DATLIM_PO,
                        CODSIT_SE = g.Key.CODSIT_SE,
                        CODLIE_LI = g.Key.CODLIE_LI,
                        QTREEL_ME = g.Sum(x => x.TYPEES_ME == "S" ? -x.QTREEL_ME : x.QTREEL_ME)
                    };
        return await query.ToListAsync();
    }
}
