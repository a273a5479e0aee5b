using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// Key of a center custom data value: "PCNT" plus the part index on two digits.
/// </summary>
public class CenterCustomDataPk : AbstractTabficPk
{
    public CenterCustomDataPk(int idxPart) : base("PCNT" + idxPart.ToString("00"))
    {
    }
}
