using CalreRex.Info.Model.Base;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Données libres des centres
    /// </summary>
    public class CenterCustomDataInfo : AbstractCustomDataInfo
    {
    }
}
