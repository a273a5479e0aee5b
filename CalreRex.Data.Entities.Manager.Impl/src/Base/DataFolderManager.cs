/*
 * Manages data folder rows (pdosent) through the inherited AbstractManager, supplying the
 * NUMENR_XX key and a default sort order.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pdosent">Data Folders</see>.
/// </summary>
public class DataFolderManager : AbstractManager<pdosent, uint>, IDataFolderManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pdosent? obj)
    {
        // A null folder yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    /// <see cref="AbstractManager{TObject,TKey}.GetDefaultOrder"/>
    protected override string? GetDefaultOrder()
    {
        // Sorts by ORDRES_XX first; CODDOS_DO orders folders that share the same ORDRES_XX.
        return "it.ORDRES_XX, it.CODDOS_DO";
    }

    #endregion ...
}
