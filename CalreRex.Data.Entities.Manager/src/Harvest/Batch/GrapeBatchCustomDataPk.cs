/*
 * Key whose code is "PLOT" followed by the index padded to two digits, so an index of 3 gives
 * "PLOT03".
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.Harvest.Batch;

public class GrapeBatchCustomDataPk : AbstractTabficPk
{
    public GrapeBatchCustomDataPk(int idxPart) : base("PLOT" + idxPart.ToString("00"))
    {
    }
}
