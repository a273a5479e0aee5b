using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Service.Base;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Custom data of grape batches, read by index and code.
    /// </summary>
    public interface IGrapeBatchCustomDataServices : ICustomDataServices<GrapeBatchCustomDataInfo>
    {
    }
}
