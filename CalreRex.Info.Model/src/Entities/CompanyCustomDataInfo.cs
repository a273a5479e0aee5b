using CalreRex.Info.Model.Base;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Données libres de l'entreprise
    /// </summary>
    public class CompanyCustomDataInfo : AbstractCustomDataInfo
    {
    }
}
