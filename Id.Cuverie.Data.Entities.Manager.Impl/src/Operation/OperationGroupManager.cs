/*
 * Manages opegrp records through the shared base manager, keying each record by NUMENR_XX and
 * giving 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Operation;

public class OperationGroupManager : AbstractManager<opegrp, uint>, IOperationGroupManager
{
    public override uint GetKey(opegrp obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
