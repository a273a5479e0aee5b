/*
 * Builds a VineyardGroupingInfo from a pregcru row, copying code, label, short label and the
 * common active, order and trace columns without conversion.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class VineyardGroupingDataToInfo : AbstractGenericMapper<pregcru, VineyardGroupingInfo>
{
    protected override VineyardGroupingInfo DoTransformation(pregcru source, IMappingContext context)
    {
        // This Code is the same CODRGC_RC value that TownDataToInfo reads as a town's
        // VintageGroup.
        return
            new VineyardGroupingInfo()
            {
                Code = source.CODRGC_RC,
                Label = source.LIBRGC_RC,
                ShortLabel = source.LIBRED_RC,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
    }
}
