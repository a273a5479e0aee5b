/*
 * Maps a pmcupal palette entity to PaletteInfo or FullPaletteInfo through one shared generic base
 * class. AbstractPaletteDataToInfo requires T to derive from PaletteInfo and to have a
 * parameterless constructor, so it can create T and fill the PaletteInfo properties. The two
 * concrete classes only fix T and add no mapping. Any properties FullPaletteInfo adds beyond
 * PaletteInfo are left at their defaults by this mapper.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    /// <summary>
    /// Transform instance of pmcupal to PaletteInfo
    /// </summary>
    public class PaletteDataToInfo : AbstractPaletteDataToInfo<PaletteInfo>
    {   
    }

    public class FullPaletteDataToInfo : AbstractPaletteDataToInfo<FullPaletteInfo>
    {   
    }

    public abstract class AbstractPaletteDataToInfo<T> : AbstractGenericMapper<pmcupal, T> where T : PaletteInfo, new()
    {
        protected override T DoTransformation(pmcupal source, IMappingContext context)
        {
            // LastSending and LastReceipt treat DateTime.MinValue in DTHDEP_MP or DTHARR_MP as no
            // date and become null; any other value is kept as is. HarvestDate is the only field
            // converted, through MappingTools.ToDateTime.
            T returnValue = new()
            {
                Identifier = source.IDTPAL_MP,

                Year = source.ANNEEV_XX,
                VinitecaSurfaceIdentifier = source.IDTVTK_MP,
                SurfaceIdentifier = source.IDENTP_SU,
                Harvester = source.CODTIE_TI,
                VinitecaHarvester = source.EXPVTK_MP,
                ParcelCode = source.NPARCL_MP,
                GrapeVariety = source.CODCEP_CE,
                Town = source.CODCOM_CO,
                Product = source.CODDEN_DM,
                HarvestTeam = source.CODEQU_EQ,
                ExternalCode = source.CODEXT_MP,

                CurrentState = source.ETACRT_MP,
                DepartureCenter = source.CENDEP_MP,
                ArrivalCenter = source.CENARR_MP,
                CurrentVehicle = source.VEHCRT_MP,
                LastUsedVehicle = source.DERVEH_MP,
                LastSending = source.DTHDEP_MP.Equals(DateTime.MinValue) ? default(DateTime?) : source.DTHDEP_MP,
                LastReceipt = source.DTHARR_MP.Equals(DateTime.MinValue) ? default(DateTime?) : source.DTHARR_MP,
                
                CratesCount = source.NBRCAI_MP,
                CustomData1 = source.PART01_MP,
                CustomData2 = source.PART02_MP,
                CustomData3 = source.PART03_MP,
                CustomData4 = source.PART04_MP,
                CustomData5 = source.PART05_MP,
                QualityNote = source.CODNOT_NQ,
                HarvestDate = MappingTools.ToDateTime(source.DATCUE_MP)
            };

            return returnValue;
        }
    }
}
