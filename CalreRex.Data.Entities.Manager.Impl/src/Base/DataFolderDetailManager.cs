/*
 * Manages data folder detail rows (pdosdet) through the inherited AbstractManager, supplying only
 * the key taken from NUMENR_XX.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pdosdet">Data Folder Record</see>.
/// </summary>
public class DataFolderDetailManager : AbstractManager<pdosdet, uint>, IDataFolderDetailManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pdosdet? obj)
    {
        // A null record yields key 0, never an exception.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
