/*
 * Manages generic counter rows (pcpteur) through the inherited AbstractManager, supplying only the
 * NUMENR_XX key.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="pcpteur">Generic Counter</see>.
/// </summary>
public class GeneralCounterManager : AbstractManager<pcpteur, uint>, IGeneralCounterManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pcpteur? obj)
    {
        // A null counter yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
