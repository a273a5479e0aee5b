/*
 * Writes a SharingModeInfo into a pmexplo row. It reuses the entity from an
 * UpdateMappingContext<pmexplo> or creates one, then overwrites every mapped column from the info.
 * Computation and OtherPartComputation must be non-null, because both are dereferenced.
 */
using System;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Common.Tools.Common;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Surfaces
{
    public class SharingModeInfoToData : AbstractGenericMapper<SharingModeInfo, pmexplo>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override pmexplo DoTransformation(SharingModeInfo source, Id.Common.Mapping.IMappingContext context)
        {
            pmexplo rslt = null;
            UpdateMappingContext<pmexplo> uContext = context as UpdateMappingContext<pmexplo>;

            if (uContext != null)
            {
                rslt = uContext.Data;
            }
            else
            {
                rslt = new pmexplo();
                rslt.CODMEX_MX = source.Code;
            }

            // The code is assigned again here, so on update the row also takes the info's code.
            rslt.CODMEX_MX = source.Code;
            rslt.TYPLIG_MX = EnumHelper.Description(source.LineType);
            rslt.LIBMEX_MX = source.Label;
            rslt.LIDRED_MX = source.ShortLabel;
            rslt.CODFVA_FV = source.PropertyType;
            rslt.DRCODE_MX = source.DutiesSharingMode;
            rslt.TYPPTG_MX = EnumHelper.Description(source.Type);
            // Dividends and dividers are stored as bytes, so each value must lie between 0 and 255
            // to be kept as is. The percentages are copied without a cast.
            rslt.LIVDVD_MX = (byte)source.Computation.Dividend;
            rslt.LIVDVS_MX = (byte)source.Computation.Divider;
            rslt.LIVPRC_MX = source.Computation.Percentage;
            rslt.PTGCOD_MX = source.OtherPartCode;
            rslt.PTGDVD_MX = (byte)source.OtherPartComputation.Dividend;
            rslt.PTGDVS_MX = (byte)source.OtherPartComputation.Divider;
            rslt.PTGPRC_MX = source.OtherPartComputation.Percentage;
            rslt.DRCARR_MX = EnumHelper.Description(source.DeclarativeRoundType);
            // No creation or modification trace is written by this mapper.
            rslt.ACTIVE_XX = source.ActiveData;
            rslt.ORDRES_XX = source.Order;

            return rslt;
        }

        #endregion
    }
}
