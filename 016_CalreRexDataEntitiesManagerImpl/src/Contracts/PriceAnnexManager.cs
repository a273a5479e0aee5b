using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Contracts;

/// <inheritdoc cref="IPriceAnnexManager" />
public class PriceAnnexManager : AbstractManager<panxent, uint>, IPriceAnnexManager
{
    /// <inheritdoc />
    public override uint GetKey(panxent obj)
    {
        // A null object yields key 0, so 0 cannot serve as a real record number for price annexes.
        return obj?.NUMENR_XX ?? 0;
    }
}
