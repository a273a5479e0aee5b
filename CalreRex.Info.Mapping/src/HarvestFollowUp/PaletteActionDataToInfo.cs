/*
 * Reads a pmcuact palette action row into a new PaletteActionInfo. Keys, timing, user, action
 * type, centers, vehicle, origin codes, team, crate count, batch, the five custom data fields and
 * the quality note are copied as stored. Only HarvestDate is converted, from the stored date
 * through MappingTools.ToDateTime.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class PaletteActionDataToInfo : AbstractGenericMapper<pmcuact, PaletteActionInfo>
    {
        protected override PaletteActionInfo DoTransformation(pmcuact source, IMappingContext context)
        {
            // Timestamp receives HORODA_MA as stored. PaletteActionInfoToData fills that column
            // with DateTime.Now when the info carries none, so rows written through that mapper
            // have it set even when the caller gave none.
            return new()
            {
                Identifier = source.IDTACT_MA,
                PaletteIdentifier = source.IDTPAL_MP,

                ActionDateTime = source.DATHEU_MA,
                Timestamp = source.HORODA_MA,
                User = source.CODUTI_UT,
                ActionType = source.TYPACT_MA,
                DepartureCenter = source.CENDEP_MA,
                ArrivalCenter = source.CENARR_MA,
                Vehicle = source.CODVEH_VH,
                ParcelCode = source.NPARCL_MA,
                GrapeVariety = source.CODCEP_CE,
                Town = source.CODCOM_CO,
                Product = source.CODDEN_DM,
                HarvestTeam = source.CODEQU_EQ,
                CratesCount = source.NBRCAI_MA,
                BatchIdentifier = source.IDTLOT_ML,

                CustomData1 = source.PART01_MA,
                CustomData2 = source.PART02_MA,
                CustomData3 = source.PART03_MA,
                CustomData4 = source.PART04_MA,
                CustomData5 = source.PART05_MA,
                QualityNote = source.CODNOT_NQ,
                HarvestDate = MappingTools.ToDateTime(source.DATCUE_MA)
            };
        }
    }
}
