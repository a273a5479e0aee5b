using CalreRex.Info.Mapping.Base;
using CalreRex.Info.Model.Entities;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Mapper of <see cref="CenterCustomDataInfo"/>
    /// </summary>
    public class CenterCustomDataDataToInfo : AbstractTabficDataToInfo<CenterCustomDataInfo>
    {
    }
}
