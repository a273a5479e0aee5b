/*
 * Manages plregul regularization records through the shared base manager, keying each record by
 * NUMENR_XX and giving 0 for a null record.
 */
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Planning;

public class SituationRegularizationManager : AbstractManager<plregul, uint>, ISituationRegularizationManager
{
    public override uint GetKey(plregul obj)
    {
        return obj?.NUMENR_XX ?? 0u;
    }
}
