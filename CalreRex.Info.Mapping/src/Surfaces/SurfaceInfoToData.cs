/*
 * Writes a SurfaceInfo into a psurfac row. With an UpdateMappingContext<psurfac>, the stored
 * entity is modified in place. Otherwise a new row is created and given the year, harvester,
 * identifier and company plus a creation trace. Every other mapped column is then overwritten from
 * the info, and the modification trace is refreshed. Exploitation, Computation and Planting must
 * be non-null, because their members are read without checks.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Surfaces;
using CalreRex.Common.Tools.Common;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Surfaces
{
    public class SurfaceInfoToData : AbstractGenericMapper<SurfaceInfo, psurfac>
    {
        #region AbstractGenericMapper Members ..(2)

        protected override psurfac DoTransformation(SurfaceInfo source, Id.Common.Mapping.IMappingContext context)
        {
            psurfac rslt = null;
            UpdateMappingContext<psurfac> uContext = context as UpdateMappingContext<psurfac>;

            if (uContext != null)
            {
                rslt = uContext.Data;
            }
            else
            {
                // On update the identifying columns stay as stored. Changing Year, Harvester,
                // Identifier or Company in the info therefore has no effect on an existing row.
                rslt = new psurfac();
                rslt.ANNEEV_XX = source.Year;
                rslt.CODTIE_TI = source.Harvester;
                rslt.IDENTP_SU = source.Identifier;
                rslt.CODSOC_SO = source.Company;
                // The creation trace is set only once, at creation; later writes through this
                // mapper keep it.
                rslt.QCREAT_XX = Utils.GetTrace();
            }

            // Text fields pass through HandleString. Areas, flags, quantities, the sharing type
            // and the duties computation fields are assigned directly.
            rslt.LIBELL_SU = source.Description.HandleString();
            rslt.IDENTR_SU = source.ParcelNumber.HandleString();
            rslt.SURFTT_SU = source.TotalArea;
            rslt.SURFCO_SU = source.PartArea;
            rslt.SURFEX_SU = source.HarvestArea;
            rslt.SUREXT_SU = source.ExternalArea;
            rslt.CODFVA_FV = source.Exploitation.PropertyMode.HandleString();
            rslt.TYPLIG_MX = EnumHelper.Description(source.Exploitation.LineType);
            rslt.CODMEX_MX = source.Exploitation.SharingMode.HandleString();
            rslt.TIEEXB_SU = source.Exploitation.SharingThird.HandleString();
            rslt.PTGMEX_MX = source.Exploitation.OtherPartSharingMode.HandleString();
            // SharingType is written back raw, matching SurfaceDataToInfo, which reads it without
            // conversion.
            rslt.TYPPTG_FV = source.Exploitation.SharingType;
            rslt.DRCODE_MX = source.Computation.DutiesSharingMode;
            rslt.DRTIER_SU = source.Computation.DutiesSharingThird;
            rslt.CALCRG_FV = source.Computation.IsGrouped;
            // The dates are converted with MappingTools.ToDateOnly, the counterpart of the
            // ToDateTime calls in SurfaceDataToInfo.
            rslt.DATPLA_SU = MappingTools.ToDateOnly(source.Planting.PlantingDate);
            rslt.DATARR_SU = MappingTools.ToDateOnly(source.Planting.GrubbingDate);
            // Enums are stored as the text returned by EnumHelper.Description, which
            // SurfaceDataToInfo parses back with EnumHelper.ToEnum.
            rslt.TYPEVG_SU = EnumHelper.Description(source.Planting.Type);
            rslt.NFEUIL_SU = source.Planting.LeavesCount;
            rslt.CODCOM_CO = source.Town.HandleString();
            rslt.CODCEP_CE = source.GrapeVariety.HandleString();
            rslt.CNTPES_XX = source.Center.HandleString();
            rslt.OFFDEN_SU = source.OfficialProduct.HandleString();
            rslt.RECDEN_SU = source.HarvestProduct.HandleString();
            rslt.RECFPR_SU = source.HarvestProductFamily.HandleString();
            rslt.PSUR01_SU = source.CustomData1.HandleString();
            rslt.PSUR02_SU = source.CustomData2.HandleString();
            rslt.PSUR03_SU = source.CustomData3.HandleString();
            rslt.PSUR04_SU = source.CustomData4.HandleString();
            rslt.PSUR05_SU = source.CustomData5.HandleString();
            rslt.CODRGL_RL = source.CommitmentRule.HandleString();
            rslt.CODEX1_SU = source.ExternalCode1.HandleString();
            rslt.REFEXT_SU = source.ExternalReference1.HandleString();
            rslt.REFEX2_SU = source.ExternalReference2.HandleString();
            rslt.NPPESE_SU = source.IgnoreInWeighing;
            rslt.NPDREC_SU = source.IgnoreInDeclaration;
            rslt.NPCSOC_SU = source.IgnoreInShareCapital;
            rslt.QUANT1_SU = source.AdditionalQuantity1;
            rslt.QUANT2_SU = source.AdditionalQuantity2;
            rslt.QUANT3_SU = source.AdditionalQuantity3;
            rslt.QUANT4_SU = source.AdditionalQuantity4;
            rslt.QUANT5_SU = source.AdditionalQuantity5;
            // The modification trace is refreshed on every call, for new and updated rows alike,
            // after all other columns are set.
            rslt.QMODIF_XX = Utils.GetTrace();

            return rslt;
        }

        #endregion
    }
}
