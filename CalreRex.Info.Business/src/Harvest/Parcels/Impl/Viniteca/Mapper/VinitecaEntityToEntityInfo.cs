using CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;
using CalreRex.Info.Model.Harvest.Parcels;
using Id.Common.Mapping;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Mapper;

/// <summary>
/// The entity code serves both as identifier and code, so entities are keyed by their code.
/// </summary>
public class VinitecaEntityToEntityInfo : AbstractGenericMapper<VinitecaEntity, EntityInfo>
{
    protected override EntityInfo DoTransformation(VinitecaEntity source, IMappingContext context)
    {
        return new EntityInfo
        {
            Identifier = source.EntityCode,
            Code = source.EntityCode,
            Name = source.EntityName
        };
    }
}
