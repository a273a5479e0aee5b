/*
 * Binds revanom to the uint-keyed manager base; GetKey reads NUMENR_XX as the key and returns 0
 * for a null object.
 */
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Movement
{
    public class ProductClaimAnomalyManager : AbstractManager<revanom, uint>, 
                                                        IProductClaimAnomalyManager
    {
        public override uint GetKey(revanom obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
