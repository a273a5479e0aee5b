using CalreRex.Data.Entities.Manager.Base;

namespace CalreRex.Data.Entities.Manager.Entities;

/// <summary>
/// Key of a company custom data value: "PSOC" plus the part index on two digits.
/// </summary>
public class CompanyCustomDataPk : AbstractTabficPk
{
    public CompanyCustomDataPk(int idxPart) : base("PSOC" + idxPart.ToString("00"))
    {
    }
}
