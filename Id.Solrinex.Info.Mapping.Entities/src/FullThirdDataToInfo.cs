/*
 * Reuses the shared gtiersp mapping to produce a FullThirdInfo.
 */
using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Mapping.Entities;

public class FullThirdDataToInfo : AbstractThirdDataToInfo<FullThirdInfo>
{
}
