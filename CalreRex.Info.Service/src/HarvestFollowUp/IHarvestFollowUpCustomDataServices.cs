using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Service.Base;

namespace CalreRex.Info.Service.HarvestFollowUp
{
    /// <summary>
    /// Custom data of harvest follow up (palettes), read by index and code.
    /// </summary>
    public interface IHarvestFollowUpCustomDataServices : ICustomDataServices<HarvestFollowUpCustomDataInfo>
    {
    }
}
