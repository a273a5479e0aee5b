/*
 * Maps a pmexplo sharing mode row to a new SharingModeInfo. The main split columns and the
 * other-part columns are grouped into two separate SharingComputation objects. Line type, sharing
 * type and round type are parsed from stored text by EnumHelper.ToEnum.
 */
using System;
using Id.Common.Mapping;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Common.Tools.Common;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Surfaces
{
    public class SharingModeDataToInfo : AbstractGenericMapper<pmexplo, SharingModeInfo>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override SharingModeInfo DoTransformation(pmexplo source, Id.Common.Mapping.IMappingContext context)
        {
            SharingModeInfo rslt = new SharingModeInfo();

            rslt.Code = source.CODMEX_MX;
            rslt.LineType = EnumHelper.ToEnum<SurfaceLineType>(source.TYPLIG_MX);
            rslt.Label = source.LIBMEX_MX;
            rslt.ShortLabel = source.LIDRED_MX;
            rslt.PropertyType = source.CODFVA_FV;
            rslt.DutiesSharingMode = source.DRCODE_MX;
            rslt.Type = EnumHelper.ToEnum<SharingType>(source.TYPPTG_MX);

            // Computation is always given a new object, even when its three columns are empty.
            // SharingModeInfoToData reads its members without a null check.
            rslt.Computation = new SharingComputation();
            rslt.Computation.Dividend = source.LIVDVD_MX;
            rslt.Computation.Divider = source.LIVDVS_MX;
            rslt.Computation.Percentage = source.LIVPRC_MX;

            rslt.OtherPartCode = source.PTGCOD_MX;

            // Built the same way as Computation, but from the PTG columns, so it is also never
            // null after this mapping.
            rslt.OtherPartComputation = new SharingComputation();
            rslt.OtherPartComputation.Dividend = source.PTGDVD_MX;
            rslt.OtherPartComputation.Divider = source.PTGDVS_MX;
            rslt.OtherPartComputation.Percentage = source.PTGPRC_MX;

            rslt.DeclarativeRoundType = EnumHelper.ToEnum<RoundType>(source.DRCARR_MX);
            rslt.ActiveData = source.ACTIVE_XX;
            // This mapper maps no trace columns, unlike the property type and surface mappers.
            rslt.Order = source.ORDRES_XX;

            return rslt;
        }

        #endregion
    }
}
