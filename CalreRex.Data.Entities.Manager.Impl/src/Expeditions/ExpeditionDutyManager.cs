using CalreRex.Data.Entities.Manager.Expeditions;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Expeditions;

/// <summary>
///   Représente la classe d'accès à la couche données pour l'entité ExpeditionDuty.
/// </summary>
public class ExpeditionDutyManager : AbstractManager<pexpdaa, uint>,
    IExpeditionDutyManager
{
    /// <inheritdoc />
    public override uint GetKey(pexpdaa? obj)
    {
        // A null object yields key 0, the same as the other managers.
        return obj?.NUMENR_XX ?? 0;
    }
}
