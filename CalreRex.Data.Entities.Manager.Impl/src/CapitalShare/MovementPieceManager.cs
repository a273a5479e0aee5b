using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.CapitalShare;

/// <summary>
/// Manager for <see cref="pmcsent">Capital Share Movement Pieces (Bills)</see>.
/// </summary>
public class MovementPieceManager : AbstractManager<pmcsent, uint>, IMovementPieceManager
{
    #region AbstractManager<,> implementation

    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(pmcsent? obj)
    {
        // A null bill yields key 0 rather than throwing.
        return obj?.NUMENR_XX ?? 0;
    }

    #endregion ...
}
