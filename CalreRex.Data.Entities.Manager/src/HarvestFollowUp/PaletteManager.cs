/*
 * Declares palette queries over pmcupal: two IQuery builders returned synchronously, one filtering
 * palettes directly and one through their actions, plus async reports grouped by
 * PaletteBreakCriterion.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

/// <summary>
/// Values are implicit and numbered from 0 in order, so HarvestTeam is 0 and QualityNotation is 13;
/// reordering changes stored or passed numbers.
/// </summary>
public enum PaletteBreakCriterion
{
    HarvestTeam,
    CreationDate,
    Harvester,
    GrapeVariety,
    Town,
    Surface,
    Center,
    Vehicle,
    CustomData1,
    CustomData2,
    CustomData3,
    CustomData4,
    CustomData5,
    QualityNotation
}

public interface IPaletteManager : IManager<pmcupal, uint>
{
    IQuery<pmcupal> FindPalettes(ILanteNiaDal dal, FindOptions options, PalettesAdditionalFilter filter);
    
    /// <summary>
    /// Combines palette options with action options and, unlike GetReports, requires its additional
    /// filter.
    /// </summary>
    IQuery<pmcupal> FindPalettesThroughActions(ILanteNiaDal dal, FindOptions paletteOptions, FindOptions actionOptions,
        PalettesAdditionalFilter addFilter);

    /// <summary>
    /// filter defaults to null here, while both FindPalettes variants require one.
    /// </summary>
    Task<IList<PaletteReport>> GetReports(
        ILanteNiaDal dal, FindOptions options, IList<PaletteBreakCriterion> breaks,
        PalettesAdditionalFilter? filter = null);
}
