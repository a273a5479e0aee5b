/*
 * Builds a RegionInfo from a pregion row, copying the code, label, active flag, order and both
 * traces without conversion.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class RegionDataToInfo : AbstractGenericMapper<pregion, RegionInfo>
{
    protected override RegionInfo DoTransformation(pregion source, IMappingContext context)
    {
        return
            new RegionInfo()
                       {
                           Code = source.CODREG_RE,
                           Label = source.LIBREG_RE,
                           ShortLabel = source.LIBREG_RE,
                           ActiveData = source.ACTIVE_XX,
                           Order = source.ORDRES_XX,
                           CreationTrace = source.QCREAT_XX,
                           ModificationTrace = source.QMODIF_XX,
                       };
    }
}
