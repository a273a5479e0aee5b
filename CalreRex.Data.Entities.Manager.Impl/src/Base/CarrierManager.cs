/*
 * Gives carrier rows (ptransp) a key through NUMENR_XX. Everything else comes from the inherited
 * AbstractManager.
 */
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Base;

/// <summary>
/// Manager for <see cref="ptransp">Carriers</see>.
/// </summary>
public class CarrierManager : AbstractManager<ptransp, uint>
{
    /// <see cref="AbstractManager{TObject,TKey}.GetKey(TObject?)"/>
    public override uint GetKey(ptransp? obj)
    {
        // A null carrier yields key 0.
        return obj?.NUMENR_XX ?? 0;
    }
}
