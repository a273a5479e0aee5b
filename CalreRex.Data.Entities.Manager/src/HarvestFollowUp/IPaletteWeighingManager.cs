/*
 * Declares palette weighing operations over pmcupes: writing a new weighing, reading current
 * weighings per palette, and bounding weighing instants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface IPaletteWeighingManager : IManager<pmcupes, uint>
{
    /// <summary>
    /// Takes both the palette and the new weighing; the name ties creation to disabling earlier
    /// weighings.
    /// </summary>
    Task CreateWeighingAndDisablePrevious(ILanteNiaDal dal, pmcupal palette, pmcupes weighing);

    Task<pmcupes?> GetForPalette(ILanteNiaDal dal, string idtPal);
    
    /// <summary>
    /// A dictionary holds at most one weighing per key, whereas GetAllForPalettes returns an
    /// ILookup that can hold several per identifier.
    /// </summary>
    Task<IDictionary<string, pmcupes>> GetForPalettes(ILanteNiaDal dal, IList<string> idtPal);

    Task<ILookup<string, pmcupes>> GetAllForPalettes(ILanteNiaDal dal, IList<string> idtPal);

    /// <summary>
    /// Both tuple members are nullable DateTime.
    /// </summary>
    Task<(DateTime? firstWeighingInstant, DateTime? lastWeighingInstant)> GetWeighingInstants(ILanteNiaDal dal, FindOptions paletteOptions);
}
