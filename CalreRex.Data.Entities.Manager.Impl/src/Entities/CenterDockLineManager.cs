/*
 * Manages plquais dock-line records keyed by NUMENR_XX, and adds a per-batch quantity query over
 * pdockcq rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Entities;

public class CenterDockLineManager : AbstractManager<plquais, uint>, ICenterDockLineManager
{
    /// <summary>
    /// A null record maps to key 0.
    /// </summary>
    public override uint GetKey(plquais obj)
        => obj != null ? obj.NUMENR_XX : 0;

    /// <summary>
    /// Sums NBRBOB_QC per NUMLOT_LO for one year, center and dock line. For example, rows (A, 2),
    /// (A, 3) and (B, 1) yield {A: 5, B: 1}, and no matching rows yield an empty dictionary.
    /// </summary>
    public async Task<IDictionary<string, double>> GetQuantityByBatch(ILanteNiaDal dal, string year, string center, ushort dockLineNumber)
    {
        IQueryable<Tuple<string, double>> query = from x in ((IEfDal)dal).Context.Set<pdockcq>()
            where x.ANNEEV_XX == year && x.CODCEN_CN == center && x.NUMERQ_LQ == dockLineNumber
            group x by x.NUMLOT_LO into g
            select new Tuple<string, double>(g.Key, g.Sum(y => y.NBRBOB_QC));

        return await query.ToDictionaryAsync(x => x.Item1, x => x.Item2);
    }

    /// <summary>
    /// Default sort is by center, then ORDRES_XX, then dock line number.
    /// </summary>
    protected override string GetDefaultOrder()
    {
        return "it.CODCEN_CN, it.ORDRES_XX, it.NUMLIG_LQ";
    }
}
