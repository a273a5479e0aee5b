/*
 * Adds nothing to AbstractTabficDataToInfo; all mapping to HarvestFollowUpCustomDataInfo comes
 * from that base class.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Base;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class HarvestFollowUpCustomDataDataToInfo : AbstractTabficDataToInfo<HarvestFollowUpCustomDataInfo>
    {
    }
}
