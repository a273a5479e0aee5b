/*
 * Maps a psurfac surface row to a new SurfaceInfo. Identity and area columns are copied directly,
 * and related columns are grouped into three nested objects: exploitation (property mode, line
 * type and sharing), duties computation, and planting. The context is not read. SurfaceInfoToData
 * dereferences all three nested objects, and this mapper always creates them.
 */
using Id.Common.Mapping;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Common.Tools.Common;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Surfaces
{
    /// <summary>
    /// Represents a data to info agent
    /// </summary>
    public class SurfaceDataToInfo : AbstractGenericMapper<psurfac, SurfaceInfo>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override SurfaceInfo DoTransformation(psurfac source, Id.Common.Mapping.IMappingContext context)
        {
            SurfaceInfo rslt = new SurfaceInfo();

            // Year, harvester, identifier and company are the columns SurfaceInfoToData sets only
            // when it creates a new row.
            rslt.Year = source.ANNEEV_XX;
            rslt.Harvester = source.CODTIE_TI;
            rslt.Identifier = source.IDENTP_SU;
            rslt.Company = source.CODSOC_SO;
            rslt.Description = source.LIBELL_SU;
            rslt.ParcelNumber = source.IDENTR_SU;
            rslt.TotalArea = source.SURFTT_SU;
            rslt.PartArea = source.SURFCO_SU;
            rslt.HarvestArea = source.SURFEX_SU;
            rslt.ExternalArea = source.SUREXT_SU;

            rslt.Exploitation = new SurfaceExploitation();
            rslt.Exploitation.PropertyMode = source.CODFVA_FV;
            // Line type is text parsed into SurfaceLineType by EnumHelper.ToEnum, the same enum
            // SharingModeDataToInfo uses for pmexplo.
            rslt.Exploitation.LineType = EnumHelper.ToEnum<SurfaceLineType>(source.TYPLIG_MX);
            rslt.Exploitation.SharingMode = source.CODMEX_MX;
            rslt.Exploitation.SharingThird = source.TIEEXB_SU;
            rslt.Exploitation.OtherPartSharingMode = source.PTGMEX_MX;
            // SharingType keeps the raw TYPPTG_FV value of psurfac, while PropertyTypeDataToInfo
            // casts the pfairev column of that name to an enum.
            rslt.Exploitation.SharingType = source.TYPPTG_FV;

            rslt.Computation = new SurfaceDutiesComputation();
            rslt.Computation.DutiesSharingMode = source.DRCODE_MX;
            rslt.Computation.DutiesSharingThird = source.DRTIER_SU;
            // IsGrouped takes CALCRG_FV, the column that PropertyTypeDataToInfo exposes as
            // GroupingCalculation.
            rslt.Computation.IsGrouped = source.CALCRG_FV;

            rslt.Planting = new SurfacePlantingType();
            // The planting and grubbing dates go through MappingTools.ToDateTime.
            // SurfaceInfoToData converts them back with ToDateOnly.
            rslt.Planting.PlantingDate = MappingTools.ToDateTime(source.DATPLA_SU);
            rslt.Planting.GrubbingDate = MappingTools.ToDateTime(source.DATARR_SU);
            // Vine type is parsed from text with EnumHelper.ToEnum, and SurfaceInfoToData writes
            // it back with EnumHelper.Description.
            rslt.Planting.Type = EnumHelper.ToEnum<VineType>(source.TYPEVG_SU);
            rslt.Planting.LeavesCount = source.NFEUIL_SU;

            rslt.Town = source.CODCOM_CO;
            rslt.GrapeVariety = source.CODCEP_CE;
            rslt.Center = source.CNTPES_XX;

            rslt.OfficialProduct = source.OFFDEN_SU;
            rslt.HarvestProduct = source.RECDEN_SU;
            rslt.HarvestProductFamily = source.RECFPR_SU;
            rslt.CustomData1 = source.PSUR01_SU;
            rslt.CustomData2 = source.PSUR02_SU;
            rslt.CustomData3 = source.PSUR03_SU;
            rslt.CustomData4 = source.PSUR04_SU;
            rslt.CustomData5 = source.PSUR05_SU;
            rslt.CommitmentRule = source.CODRGL_RL;
            rslt.ExternalCode1 = source.CODEX1_SU;
            rslt.ExternalReference1 = source.REFEXT_SU;
            rslt.ExternalReference2 = source.REFEX2_SU;
            // The three ignore flags are copied as stored and written back unchanged by
            // SurfaceInfoToData.
            rslt.IgnoreInWeighing = source.NPPESE_SU;
            rslt.IgnoreInDeclaration = source.NPDREC_SU;
            rslt.IgnoreInShareCapital = source.NPCSOC_SU;
            rslt.AdditionalQuantity1 = source.QUANT1_SU;
            rslt.AdditionalQuantity2 = source.QUANT2_SU;
            rslt.AdditionalQuantity3 = source.QUANT3_SU;
            rslt.AdditionalQuantity4 = source.QUANT4_SU;
            rslt.AdditionalQuantity5 = source.QUANT5_SU;
            // The traces are read as stored. SurfaceInfoToData regenerates the modification trace
            // on every write.
            rslt.CreationTrace = source.QCREAT_XX;
            rslt.ModificationTrace = source.QMODIF_XX;

            return rslt;
        }

        #endregion
    }
}
