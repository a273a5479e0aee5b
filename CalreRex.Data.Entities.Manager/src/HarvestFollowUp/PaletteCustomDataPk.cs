/*
 * Key whose code is "PCUE" followed by the index padded to two digits, so an index of 7 gives
 * "PCUE07".
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PaletteCustomDataPk : AbstractTabficPk
{
    public PaletteCustomDataPk(int idxPart) : base("PCUE" + idxPart.ToString("00"))
    {
    }
}
