using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Entities;

/// <summary>
/// Mappeur objet accessor vers objet central.
/// </summary>
public class WeighingMachineDataToInfo : AbstractGenericMapper<pbascul, WeighingMachineInfo>
{

    /// <summary>
    /// Mappe l'accessor pbascul vers l'objet central WeighingMachineInfo.
    /// </summary>
    /// <param name="source"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    protected override WeighingMachineInfo DoTransformation(pbascul source, IMappingContext context) =>
        new()
        {
            Code = source.CODBSC_BC,
            Label = source.LIBBSC_BC,
            ShortLabel = source.LIBRED_BC,
            WeighingInformations = new WeighingSystemInformations()
            {
                WeighingSystem = source.CODSPD_SP,
                PaletteScanMode = EnumHelper.ToEnum<PaletteScanMode>(source.SCNPAL_BC),
                ScanDevice = source.CODDVC_DS
            },
            DefaultTargetOnTransfer = source.TRANSF_BC,
            ActiveData = source.ACTIVE_XX,
            Order = (long)source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX
        };
}
