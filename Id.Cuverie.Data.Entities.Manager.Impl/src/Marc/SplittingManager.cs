/*
 * Binds fraction to the uint-keyed manager base, with GetKey taking NUMENR_XX as the key and
 * returning 0 for a null object.
 */
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Marc
{
    public class SplittingManager : AbstractManager<fraction, uint>,
                                    ISplittingManager
    {
        public override uint GetKey(fraction obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
