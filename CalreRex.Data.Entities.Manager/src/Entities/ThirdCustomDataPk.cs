/*
 * Builds a key of "PTIE" followed by a zero-padded index, so 3 gives "PTIE03", 12 gives "PTIE12"
 * and 123 gives "PTIE123".
 */
using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

public class ThirdCustomDataPk : AbstractTabficPk
{
    public ThirdCustomDataPk(int idxPart) : base("PTIE" + idxPart.ToString("00"))
    {
    }
}
