/*
 * Binds mvtlcc, the same entity as MovementTankLinkManager, to the uint-keyed manager base, with
 * NUMENR_XX as key.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class MovementTankManager : AbstractManager<mvtlcc, uint>, 
                                                        IMovementTankManager
    {
        public override uint GetKey(mvtlcc obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
