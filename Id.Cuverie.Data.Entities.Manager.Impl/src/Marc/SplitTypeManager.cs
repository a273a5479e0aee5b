/*
 * Binds fractyp to the uint-keyed manager base; GetKey reads NUMENR_XX and yields 0 for a null
 * object.
 */
using Id.Cuverie.Data.Entities.Manager.Marc;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Marc
{
    public class SplitTypeManager : AbstractManager<fractyp, uint>,
                                    ISplitTypeManager
    {
        public override uint GetKey(fractyp obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
