/*
 * Manages memo records through the shared base manager, keying each record by NUMENR_XX and giving
 * 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement;

public class MemoManager : AbstractManager<memo, uint>, IMemoManager
{
    public override uint GetKey(memo obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
