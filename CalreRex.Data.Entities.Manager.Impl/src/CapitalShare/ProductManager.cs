/*
 * Manages capital share product rows (pprocso) through the inherited AbstractManager, supplying
 * only the NUMENR_XX key.
 */
using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.CapitalShare;

/// <summary>
/// Manager for <see cref="pprocso">Products</see>.
/// </summary>
public class ProductManager : AbstractManager<pprocso, uint>, IProductManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pprocso? obj)
    {
        // A null product yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
