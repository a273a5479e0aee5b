/*
 * Declares no members; AbstractTabficDataToInfo supplies all ThirdCustomDataInfo mapping.
 */
using CalreRex.Info.Mapping.Base;
using CalreRex.Info.Model.Entities;

namespace CalreRex.Info.Mapping.Entities
{
    public class ThirdCustomDataDataToInfo : AbstractTabficDataToInfo<ThirdCustomDataInfo>
    {
    }
}
