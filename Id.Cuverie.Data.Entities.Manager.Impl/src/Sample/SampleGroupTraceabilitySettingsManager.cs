/*
 * Manager for anatra rows that only defines the key: NUMENR_XX, or 0 when the object is null.
 */
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace Id.Cuverie.Data.Entities.Manager.Impl.Sample
{
    public class SampleGroupTraceabilitySettingsManager : AbstractManager<anatra, uint>, ISampleGroupTraceabilitySettingsManager
    {
        public override uint GetKey(anatra obj)
        {
            return obj?.NUMENR_XX ?? 0;
        }
    }
}
