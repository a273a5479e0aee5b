/*
 * Carries the caller's parameters and the geometry switch into FieldToHarvestParcelInfo during one
 * mapping run.
 */
using CalreRex.Info.Business.Parameters;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine.Mapper;

internal class HarvestParcelMappingContext : IMappingContext
{
    public Process2WineParameters Parameters { get; internal set; }
    public bool WithGeometry { get; internal set; }
}
