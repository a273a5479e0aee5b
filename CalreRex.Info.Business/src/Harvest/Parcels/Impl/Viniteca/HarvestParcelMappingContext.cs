using CalreRex.Info.Business.Parameters;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca;

/// <summary>
/// Carries the Viniteca parameters to the parcel mappers.
/// </summary>
internal class HarvestParcelMappingContext : IMappingContext
{
    public VinitecaParameters Parameters { get; internal set; }
}
