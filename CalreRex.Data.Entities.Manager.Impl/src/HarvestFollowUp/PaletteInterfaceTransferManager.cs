using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using Id.Common.Query;
using BriroDor.Base;
using System.Linq.Expressions;
using BriroDor.EntityFramework.Base;
using BriroDor.EntityFramework.Core.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

/// <summary>
/// Implementation de l'IPaletteInterfaceTransferManager
/// </summary>
public class PaletteInterfaceTransferManager : AbstractManager<pmcutrf, uint>,
    IPaletteInterfaceTransferManager
{
    // Using our own record inside the function doesn't work if the record is inside the function.
    // We need to create a private nested class here.
    // Its members are set by an initializer, which EF can read back in the filter on Transfer.
    private record PaletteTransfer { public pmcupal Palette { get; init; } public pmcutrf Transfer { get; init; } }

    /// <summary>
    /// Lists the distinct pallet identifiers for the year, optionally limited to idents, whose
    /// left-joined transfer (null when the pallet has none) matches pendingPredicate.
    /// </summary>
    public async Task<IList<string>> GetPendingPalettesIdentifiers(ILanteNiaDal dal, string year,
        Expression<Func<pmcutrf, bool>> pendingPredicate,
        IList<string>? idents = null)
    {
        var query = new PaletteManager().GetQuery(dal)
            .Where(p => p.ANNEEV_XX.Equals(year));
        // A null or empty idents list applies no identifier filter, rather than returning nothing.
        if (idents != null && idents.Count > 0)
        {
            query = query.Where(p => idents.Contains(p.IDTPAL_MP));
        }

        // The predicate is applied to the joined transfer after the join, so that a pallet without
        // transfer reaches it as null.
        var pair = Expression.Parameter(typeof(PaletteTransfer), "x");
        var pending = Expression.Lambda<Func<PaletteTransfer, bool>>(
            Expression.Invoke(pendingPredicate, Expression.Property(pair, nameof(PaletteTransfer.Transfer))), pair);

        // Distinct removes the duplicates that appear when one pallet has several matching
        // transfers.
        var list = await query
            .LeftJoin(GetQuery(dal), p => p.IDTPAL_MP, t => t.IDTPAL_MP,
                (p, t) => new PaletteTransfer { Palette = p, Transfer = t })
            .Where(pending)
            .Select(x => x.Palette.IDTPAL_MP).Distinct().ToListAsync();

        return list;
    }

    #region IManager

    /// <inheritdoc />
    public override uint GetKey(pmcutrf? obj)
    {
        // A null transfer maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion
}
