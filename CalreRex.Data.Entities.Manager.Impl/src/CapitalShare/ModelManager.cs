/*
 * Manages capital share model rows (pmodcso) through the inherited AbstractManager, supplying only
 * the NUMENR_XX key.
 */
using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.CapitalShare;

/// <summary>
/// Manager for <see cref="pmodcso">Models</see>.
/// </summary>
public class ModelManager : AbstractManager<pmodcso, uint>, IModelManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pmodcso? obj)
    {
        // A null model yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
