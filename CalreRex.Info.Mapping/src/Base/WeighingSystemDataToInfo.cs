/*
 * Builds a WeighingSystemInfo from a pspoids row, copying these one to one: labels, the
 * gross-weighing and palette-count flags, both palette input modes, default palette and crate
 * counts and types, and the common active, order and trace columns.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;

public class WeighingSystemDataToInfo : AbstractGenericMapper<pspoids, WeighingSystemInfo>
{
    protected override WeighingSystemInfo DoTransformation(pspoids source, IMappingContext context)
    {
        // Each column read here is written back by WeighingSystemInfoToData.
        return
            new WeighingSystemInfo()
            {
                Code = source.CODSPD_SP,
                Label = source.LIBSPD_SP,
                ShortLabel = source.LIBRED_SP,
                GrossWeighing = source.PSPDSB_SP,
                WithPalettesCount = source.PSNBPA_SP,
                PaletteInputMode = source.PGNPAL_SP,
                VentilationPaletteInputMode = source.PGNPVT_SP,
                DefaultPalettesCount = source.PNBPAD_SP,
                DefaultCratesCount = source.PNBCAI_SP,
                DefaultPaletteType = source.PTYPAL_SP,
                DefaultCrateType = source.PTYCAI_SP,
                ActiveData = source.ACTIVE_XX,
                Order = source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX,
            };
    }
}
