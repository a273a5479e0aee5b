/*
 * Marker contract that inherits ITabficManager unchanged and adds no members.
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

public interface IGrapeBatchCustomDataManager : ITabficManager
{
}
