/*
 * Manages grape variety rows (pcepage) through the inherited AbstractManager, supplying the
 * NUMENR_XX key and a default order.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pcepage">Grape Varieties</see>.
/// </summary>
public class GrapeVarietyManager : AbstractManager<pcepage, uint>, IGrapeVarietyManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pcepage? obj)
    {
        // A null variety yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // Sorts by ORDRES_XX first; CODCEP_CE orders varieties that share the same ORDRES_XX.
        return "it.ORDRES_XX, it.CODCEP_CE";
    }

    #endregion ...
}
