/*
 * Manager for pechent records on AbstractManager, whose only own logic maps a record to its
 * NUMENR_XX key.
 */
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Payment;

public class TimelineHeaderManager : AbstractManager<pechent, uint>, ITimelineHeaderManager
{
    public override uint GetKey(pechent? obj)
    {
        // A null record maps to key 0.
        return obj?.NUMENR_XX ?? 0;
    }
}
