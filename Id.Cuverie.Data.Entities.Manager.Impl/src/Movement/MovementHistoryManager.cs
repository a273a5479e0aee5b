using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement;

public class MovementHistoryManager : AbstractManager<mvtmod, uint>, IMovementHistoryManager
{
    /// <summary>
    /// The key is NUMENR_XX; a null record maps to key 0.
    /// </summary>
    public override uint GetKey(mvtmod obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
