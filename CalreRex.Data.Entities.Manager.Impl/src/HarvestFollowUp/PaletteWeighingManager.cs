/*
 * Stores pmcupes weighings, keyed by NUMENR_XX, and links them to palettes through pmcuact actions
 * (IDTACT_MA, then IDTPAL_MP). One method inserts a weighing and then marks the same palette's
 * lower-numbered weighings inactive in the database. Another loads the weighings for a set of
 * palette identifiers, grouped by palette. Both cast the DAL to IEfDal to reach the Entity
 * Framework context.
 */
using System.Linq.Dynamic.Core;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.DynamicLinq;
using Microsoft.EntityFrameworkCore.Query;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public partial class PaletteWeighingManager : AbstractManager<pmcupes, uint>, IPaletteWeighingManager
{
    /// <summary>
    /// A null weighing maps to key 0.
    /// </summary>
    public override uint GetKey(pmcupes? obj) => obj?.NUMENR_XX ?? 0u;

    /// <summary>
    /// Crée la pesée donnée et désactive toutes les pesées précédentes
    /// </summary>
    public async Task CreateWeighingAndDisablePrevious(ILanteNiaDal dal, pmcupal palette, pmcupes weighing)
    {
        var context = (IEfDal)dal;
        // Creation must come first: the returned number is the cutoff, so the new record itself is
        // excluded by the strict less-than below.
        var numenr = await CreateAsync(dal, weighing);
        // Runs as one UPDATE without loading rows; e.g. earlier weighings 5 and 8 plus new 12
        // leave only 12 active. Already tracked entities are not refreshed.
        await context.Context.Set<pmcupes>()
            .Join(context.Context.Set<pmcuact>(), weights => weights.IDTACT_MA, actions => actions.IDTACT_MA,
                (weights, actions) => new { weights, actions })
            .Where(h => h.actions.IDTPAL_MP.Equals(palette.IDTPAL_MP) && h.weights.NUMENR_XX < numenr)
            .Select(e => e.weights)
            .ExecuteUpdateAsync(w => w.SetProperty(e => e.ACTIVE_XX, e => false));
    }

    private record PaletteWeighing(string PaletteIdentifier, pmcupes Weighing);

    /// <summary>
    /// Récupère toutes les pesées pour les palettes données
    /// </summary>
    /// <returns>Les pesées existantes des palettes données</returns>
    public async Task<ILookup<string, pmcupes>> GetAllForPalettes(ILanteNiaDal dal, IList<string> idtPal)
    {
        var context = (IEfDal)dal;
        var query = await context.Context.Set<pmcupes>()
            .Join(context.Context.Set<pmcuact>(), pesee => pesee.IDTACT_MA, action => action.IDTACT_MA,
                (pesee, action) => new { pesee, action })
            .Join(context.Context.Set<pmcupal>(), pa => pa.action.IDTPAL_MP, palette => palette.IDTPAL_MP,
                (pa, palette) => new { pa.pesee, pa.action, palette })
            .Where(p => idtPal.Contains(p.palette.IDTPAL_MP))
            .OrderByDescending(p => p.action.DATHEU_MA)
            .Select(p => new PaletteWeighing(p.palette.IDTPAL_MP, p.pesee))
            .ToListAsync();

        // ToLookup keeps query order inside each group, so each palette's weighings stay newest
        // first; palettes without weighings yield an empty sequence.
        var list = query
            .ToLookup(x => x.PaletteIdentifier, x => x.Weighing);

        return list;
    }
}
