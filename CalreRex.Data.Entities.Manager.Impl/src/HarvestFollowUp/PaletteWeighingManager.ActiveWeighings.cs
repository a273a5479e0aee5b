using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

public partial class PaletteWeighingManager
{
    /// <summary>
    /// Active weighings of the given palettes, newest action first.
    /// </summary>
    private IQueryable<PaletteWeighing> GetActiveWeighings(ILanteNiaDal dal, IList<string> idtPal)
    {
        var context = ((IEfDal)dal).Context;
        return context.Set<pmcupes>()
            .Join(context.Set<pmcuact>(), pesee => pesee.IDTACT_MA, action => action.IDTACT_MA,
                (pesee, action) => new { pesee, action })
            .Where(p => p.pesee.ACTIVE_XX && idtPal.Contains(p.action.IDTPAL_MP))
            .OrderByDescending(p => p.action.DATHEU_MA)
            .Select(p => new PaletteWeighing(p.action.IDTPAL_MP, p.pesee));
    }

    /// <summary>
    /// Returns the active weighing of the palette, or null when it has none.
    /// </summary>
    public async Task<pmcupes?> GetForPalette(ILanteNiaDal dal, string idtPal)
    {
        var weighing = await GetActiveWeighings(dal, [idtPal]).FirstOrDefaultAsync();
        return weighing?.Weighing;
    }

    /// <summary>
    /// Palettes without an active weighing get no key.
    /// </summary>
    public async Task<IDictionary<string, pmcupes>> GetForPalettes(ILanteNiaDal dal, IList<string> idtPal)
    {
        var weighings = await GetActiveWeighings(dal, idtPal).ToListAsync();
        var result = new Dictionary<string, pmcupes>();
        foreach (var weighing in weighings)
        {
            // The list is newest first, so the first weighing of a palette is kept.
            result.TryAdd(weighing.PaletteIdentifier, weighing.Weighing);
        }
        return result;
    }

    /// <summary>
    /// First and last instants of the weighing actions of the palettes that match the options.
    /// </summary>
    public async Task<(DateTime? firstWeighingInstant, DateTime? lastWeighingInstant)> GetWeighingInstants(ILanteNiaDal dal, FindOptions paletteOptions)
    {
        var context = ((IEfDal)dal).Context;
        var instants = new PaletteManager().CreateQueryable(dal, paletteOptions, false)
            .Join(context.Set<pmcuact>(), pal => pal.IDTPAL_MP, action => action.IDTPAL_MP, (pal, action) => action)
            .Join(context.Set<pmcupes>(), action => action.IDTACT_MA, pesee => pesee.IDTACT_MA, (action, pesee) => action.DATHEU_MA);

        return (await instants.Select(x => (DateTime?)x).MinAsync(), await instants.Select(x => (DateTime?)x).MaxAsync());
    }
}
