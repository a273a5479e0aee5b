using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

/// <summary>
/// Implementation de l'IPaletteCriteriaHeaderManager
/// </summary>
public class PaletteCriteriaHeaderManager : AbstractManager<pmcuecq, uint>,
    IPaletteCriteriaHeaderManager
{
    /// <summary>
    /// Returns null when no header matches the identifier for that year. The indexer on the next
    /// lines assumes the single-item lookup keyed the result by idt.
    /// </summary>
    public async Task<PaletteCriteria?> GetActiveCriteria(ILanteNiaDal dal, string year, string idt)
    {
        var q = await GetActiveCriteria(dal, year, [idt]);
        if (q.Count == 0)
        {
            return null;
        }

        // If the dictionary is non-empty, it holds idt, because the lookup was filtered to this
        // one identifier.
        return q[idt];
    }

    public async Task<IDictionary<string, PaletteCriteria>> GetActiveCriteria(ILanteNiaDal dal, string year,
        IList<string> identifiers)
    {
        var result = new Dictionary<string, PaletteCriteria>();

        // Récupérer toutes les en-têtes de critères pour l'année donnée
        var context = ((IEfDal)dal).Context;
        var headers = await context.Set<pmcuecq>()
            .Where(x => x.ANNEEV_XX.Equals(year) && x.ACTIVE_XX && identifiers.Contains(x.IDTPAL_MP)).ToListAsync();
        var headerIds = headers.ConvertAll(t => t.IDTMCE_ME);

        // Récupérer tous les critères associés à ces en-têtes
        var criteria = await context.Set<pmcucrq>()
            .Where(x => headerIds.Contains(x.IDTMCE_ME)).ToListAsync();

        // Associer les critères aux en-têtes correspondants
        foreach (var header in headers.ConvertAll(x => new PaletteCriteria
                     { Header = x, Criteria = new List<pmcucrq>() }))
        {
            // Only the active header of each pallet is read, so the result is keyed by pallet.
            result[header.Header.IDTPAL_MP] = header;
        }

        foreach (var crit in criteria)
        {
            result[crit.IDTPAL_MP].Criteria.Add(crit);
        }

        return result;
    }

    #region IManager

    /// <inheritdoc />
    public override uint GetKey(pmcuecq? obj)
    {
        // A null entity maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion
}
