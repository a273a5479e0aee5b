/*
 * Manages tare unit rows (punites) through the inherited AbstractManager, with the NUMENR_XX key
 * and a default order.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="punites">Tare Units</see>.
/// </summary>
public class TareUnitManager : AbstractManager<punites, uint>, ITareUnitManager
{
    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(punites? obj)
    {
        // A null unit yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // Sorts by ORDRES_XX first; CODUNI_UC orders units that share the same ORDRES_XX.
        return "it.ORDRES_XX, it.CODUNI_UC";
    }
}
