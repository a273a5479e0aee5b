/*
 * Manages responsible rows (prespon) through the inherited AbstractManager, supplying the
 * NUMENR_XX key and a default sort order.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="prespon">Responsibles</see>.
/// </summary>
public class ResponsibleManager : AbstractManager<prespon, uint>, IResponsibleManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(prespon? obj)
    {
        // A null responsible yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // Sorts by ORDRES_XX first; CODRSP_RP orders rows that share the same ORDRES_XX.
        return "it.ORDRES_XX, it.CODRSP_RP";
    }

    #endregion ...
}
