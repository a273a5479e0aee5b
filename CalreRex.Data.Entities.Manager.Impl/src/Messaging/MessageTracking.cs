/*
 * Manager for psuimsg rows keyed by NUMENR_XX, with 0 as the key of a null row.
 */
using CalreRex.Data.Entities.Manager.Messaging;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Messaging;

public class MessageTrackingManager : AbstractManager<psuimsg, uint>, IMessageTrackingManager
{
    public override uint GetKey(psuimsg obj) => obj?.NUMENR_XX ?? 0;
}
