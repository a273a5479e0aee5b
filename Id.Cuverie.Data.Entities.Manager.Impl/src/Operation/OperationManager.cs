/*
 * Manages operent records through the shared base manager, keying each record by NUMENR_XX and
 * giving 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Operation;

public class OperationManager : AbstractManager<operent, uint>, IOperationManager
{
    public override uint GetKey(operent obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
