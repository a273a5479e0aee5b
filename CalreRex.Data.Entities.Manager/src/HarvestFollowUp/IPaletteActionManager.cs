/*
 * Declares async queries over palette actions (pmcuact): the last action of a palette, recent
 * vehicles, the latest palette with a status, and a palette's full action list.
 */
using System;
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface IPaletteActionManager : IManager<pmcuact, uint>
{
    /// <summary>
    /// exclude defaults to null; the nullable result covers a palette with no matching action.
    /// </summary>
    Task<pmcuact?> GetLastAction(ILanteNiaDal dal, string paletteId, string[]? exclude = null);

    /// <summary>
    /// elapsed is a TimeSpan window rather than a fixed instant.
    /// </summary>
    Task<IList<string>> GetUsedVehicles(ILanteNiaDal dal, string year, string center, TimeSpan elapsed);

    Task<string?> GetLatestWithActionType(ILanteNiaDal dal, IList<string> paletteIds, string status);

    Task<IEnumerable<pmcuact>> GetPaletteActions(ILanteNiaDal dal, string paletteId);
}
