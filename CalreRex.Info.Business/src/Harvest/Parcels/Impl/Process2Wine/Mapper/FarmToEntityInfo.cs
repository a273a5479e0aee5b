/*
 * Maps a Process2Wine farm to an EntityInfo, using the farm code both as identifier and as code,
 * and copying the name.
 */
using CalreRex.Info.Business.External.Process2Wine.Model;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine.Mapper;

public class FarmToEntityInfo : AbstractGenericMapper<Farm, EntityInfo>
{
    protected override EntityInfo DoTransformation(Farm source, IMappingContext context)
    {
        return new EntityInfo
        {
            Identifier = source.Code,
            Code = source.Code,
            Name = source.Name
        };
    }
}
