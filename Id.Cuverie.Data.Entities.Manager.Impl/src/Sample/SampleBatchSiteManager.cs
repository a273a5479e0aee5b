/*
 * Manager for anlosit rows that only defines the key: NUMENR_XX, or 0 when the object is null.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
    public class SampleBatchSiteManager : AbstractManager<anlosit, uint>, ISampleBatchSiteManager
    {
        public override uint GetKey(anlosit obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
