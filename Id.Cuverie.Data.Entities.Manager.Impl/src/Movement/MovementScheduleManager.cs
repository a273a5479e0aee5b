/*
 * Binds mvtpla to the uint-keyed manager base; GetKey reads NUMENR_XX as the key and returns 0 for
 * a null object.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class MovementScheduleManager : AbstractManager<mvtpla, uint>, 
                                                        IMovementScheduleManager
    {
        public override uint GetKey(mvtpla obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
