/*
 * Builds a VehicleInfo from a pvehicu row, copying code, labels, IMMATR_VH as Registration and the
 * common active, order and trace columns without conversion.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class VehicleDataToInfo : AbstractGenericMapper<pvehicu, VehicleInfo>
{
    protected override VehicleInfo DoTransformation(pvehicu source, IMappingContext context)
    {
        // VehicleInfoToData writes Order back with a cast to uint.
        return
            new VehicleInfo()
            {
                Code = source.CODVEH_VH,
                Label = source.LIBVEH_VH,
                ShortLabel = source.LIBRED_VH,
                Registration = source.IMMATR_VH,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
    }
}
