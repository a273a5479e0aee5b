/*
 * Maps a Process2Wine field to a ParcelGeometryInfo keyed by the field code; the mapping context
 * is ignored, so callers may pass null.
 */
using CalreRex.Info.Business.External.Process2Wine.Model;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine.Mapper;

public class FieldToParcelGeometryInfo : AbstractGenericMapper<Field, ParcelGeometryInfo>
{
    protected override ParcelGeometryInfo DoTransformation(Field source, IMappingContext context)
    {
        return new ParcelGeometryInfo
        {
            ParcelIdentifier = source.Code,
            Geometry = source.Geometry
        };
    }
}
