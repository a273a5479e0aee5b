/*
 * Binds mixtiond to the uint-keyed manager base, with GetKey taking the key from NUMENR_XX and
 * returning 0 when given a null object.
 */
using Id.Cuverie.Data.Entities.Manager.MixingProjects;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.MixingProjects
{
    public class MixingProjectDetailManager : AbstractManager<mixtiond, uint>, 
                                                        IMixingProjectDetailManager
    {
        public override uint GetKey(mixtiond obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
