/*
 * Declares one async query listing pending palette identifiers for a year from transfer rows
 * (pmcutrf).
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface IPaletteInterfaceTransferManager : IManager<pmcutrf, uint>
{
    /// <summary>
    /// The predicate is an expression tree, not a compiled delegate; idents defaults to null.
    /// </summary>
    Task<IList<string>> GetPendingPalettesIdentifiers(ILanteNiaDal dal, string year,
        Expression<Func<pmcutrf, bool>> pendingPredicate, IList<string>? idents = null);
}
