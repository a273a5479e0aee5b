/*
 * Reuses the shared gtiersp mapping to produce a plain ThirdInfo.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Mapping;
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class ThirdDataToInfo : AbstractThirdDataToInfo<ThirdInfo>
{
}
