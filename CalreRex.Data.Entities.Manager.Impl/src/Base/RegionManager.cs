/*
 * Manages region rows (pregion) through the inherited AbstractManager, supplying the NUMENR_XX key
 * and a default sort order.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pregion">Regions</see>.
/// </summary>
public class RegionManager : AbstractManager<pregion, uint>, IRegionManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pregion? obj)
    {
        // A null region yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // Sorts by ORDRES_XX first; CODREG_RE orders regions that share the same ORDRES_XX.
        return "it.ORDRES_XX, it.CODREG_RE";
    }

    #endregion ...
}
