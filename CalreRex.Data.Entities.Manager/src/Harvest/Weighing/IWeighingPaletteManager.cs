/*
 * Declares async weighing reads over palettes (pbprapp): a Weights situation and per-break
 * groupings.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

public interface IWeighingPaletteManager : IManager<pbprapp, uint>
{
    Task<Weights> GetWeighingSituation(ILanteNiaDal dal, FindOptions options);

    /// <summary>
    /// Groups are chosen by WeighingPaletteBreakCriterion, not the line or surface break enums.
    /// </summary>
    Task<IList<PaletteBreaks>> GetWeighingBreaks(ILanteNiaDal dal,
        FindOptions paletteOptions, IList<WeighingPaletteBreakCriterion> breaks);
}
