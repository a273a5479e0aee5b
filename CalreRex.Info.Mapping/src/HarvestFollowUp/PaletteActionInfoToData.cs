/*
 * Writes a PaletteActionInfo into a pmcuact entity. On update it fills the entity given by the
 * context and leaves IDTACT_MA and IDTPAL_MP as stored. On creation it makes a new entity keyed by
 * the source Identifier and PaletteIdentifier. All other columns are then overwritten on both
 * paths, with text values passed through MappingTools.HandleString and the harvest date through
 * MappingTools.ToDateOnly.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp
{
    public class PaletteActionInfoToData : AbstractGenericMapper<PaletteActionInfo, pmcuact>
    {
        protected override pmcuact DoTransformation(PaletteActionInfo source, IMappingContext context)
        {
            pmcuact returnValue = null;

            // Only an UpdateMappingContext typed for pmcuact selects the update path; a null or
            // differently typed context creates a new entity.
            if (context != null && context is UpdateMappingContext<pmcuact>)
            {
                returnValue = ((UpdateMappingContext<pmcuact>)context).Data;
            }
            else
            {
                returnValue = new()
                {
                    IDTACT_MA = source.Identifier,
                    IDTPAL_MP = source.PaletteIdentifier
                };
            }

            returnValue.CENARR_MA = MappingTools.HandleString(source.ArrivalCenter);
            returnValue.CENDEP_MA = MappingTools.HandleString(source.DepartureCenter);
            returnValue.CODUTI_UT = MappingTools.HandleString(source.User);
            returnValue.DATHEU_MA = source.ActionDateTime;
            // A missing Timestamp becomes the current local time at mapping, so the row always
            // gets a value. On update, a null source Timestamp replaces the stored one with now
            // rather than keeping it.
            returnValue.HORODA_MA = source.Timestamp ?? DateTime.Now;
            returnValue.IDTLOT_ML = MappingTools.HandleString(source.BatchIdentifier);
            returnValue.NBRCAI_MA = source.CratesCount;
            returnValue.TYPACT_MA = source.ActionType;
            returnValue.NPARCL_MA = MappingTools.HandleString(source.ParcelCode);
            returnValue.CODVEH_VH = MappingTools.HandleString(source.Vehicle);
            returnValue.CODDEN_DM = MappingTools.HandleString(source.Product);
            returnValue.CODCEP_CE = MappingTools.HandleString(source.GrapeVariety);
            returnValue.CODCOM_CO = MappingTools.HandleString(source.Town);
            returnValue.CODEQU_EQ = MappingTools.HandleString(source.HarvestTeam);
            returnValue.PART01_MA = MappingTools.HandleString(source.CustomData1);
            returnValue.PART02_MA = MappingTools.HandleString(source.CustomData2);
            returnValue.PART03_MA = MappingTools.HandleString(source.CustomData3);
            returnValue.PART04_MA = MappingTools.HandleString(source.CustomData4);
            returnValue.PART05_MA = MappingTools.HandleString(source.CustomData5);
            returnValue.CODNOT_NQ = MappingTools.HandleString(source.QualityNote);
            returnValue.DATCUE_MA = MappingTools.ToDateOnly(source.HarvestDate);

            return returnValue;
        }
    }
}
