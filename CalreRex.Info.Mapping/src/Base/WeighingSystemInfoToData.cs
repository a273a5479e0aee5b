/*
 * Writes a WeighingSystemInfo into a pspoids row from an UpdateMappingContext, or into a new row
 * holding the code and a creation trace. Only the labels pass through MappingTools.HandleString.
 * The flags, input modes, counts and types are copied as they are, and a fresh modification trace
 * is set on each call.
 */
namespace CalreRex.Info.Mapping.Base;

using CalreRex.Common.Tools.Common;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Base;
using Id.Common.Mapping;
using Id.Common.Tools;

public class WeighingSystemInfoToData : AbstractGenericMapper<WeighingSystemInfo, pspoids>
{
    protected override pspoids DoTransformation(WeighingSystemInfo source, IMappingContext context)
    {
        pspoids data;

        // On update the existing row is changed in place and returned, so CODSPD_SP and QCREAT_XX
        // keep their stored values.
        if (context is UpdateMappingContext<pspoids> updateMappingContext)
        {
            data = updateMappingContext.Data;
        }
        else
        {
            data = new pspoids()
            {
                CODSPD_SP = source.Code,
                QCREAT_XX = Utils.GetTrace(),
            };
        }

        data.LIBSPD_SP = MappingTools.HandleString(source.Label);
        data.LIBRED_SP = MappingTools.HandleString(source.ShortLabel);
        data.PSPDSB_SP = source.GrossWeighing;
        data.PSNBPA_SP = source.WithPalettesCount;
        data.PGNPAL_SP = source.PaletteInputMode;
        data.PGNPVT_SP = source.VentilationPaletteInputMode;
        data.PNBPAD_SP = source.DefaultPalettesCount;
        data.PNBCAI_SP = source.DefaultCratesCount;
        data.PTYCAI_SP = source.DefaultCrateType;
        data.PTYPAL_SP = source.DefaultPaletteType;
        data.ACTIVE_XX = source.ActiveData;
        data.ORDRES_XX = source.Order;
        data.QMODIF_XX = Utils.GetTrace();

        return data;
    }
}
