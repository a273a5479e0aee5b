/*
 * Writes a PaletteInfo onto a pmcupal record, either updating the record carried by an
 * UpdateMappingContext<pmcupal> or creating a new one. The palette identifier is set only on
 * creation, so an update keeps the record's existing key. Every other column is then overwritten
 * from the info, with strings passed through MappingTools.HandleString.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.HarvestFollowUp;

public class PaletteInfoToData : AbstractGenericMapper<PaletteInfo, pmcupal>
{
    protected override pmcupal DoTransformation(PaletteInfo source, IMappingContext context)
    {
        pmcupal data = null;

        // Any other context, including null, leads to a fresh record.
        if (context != null && context is UpdateMappingContext<pmcupal>)
        {
            data = (context as UpdateMappingContext<pmcupal>).Data;
        }
        else
        {
            data = new pmcupal()
            {
                IDTPAL_MP = source.Identifier,
            };
        }

        data.ANNEEV_XX = MappingTools.HandleString(source.Year);
        data.CODCEP_CE = MappingTools.HandleString(source.GrapeVariety);
        data.CODCOM_CO = MappingTools.HandleString(source.Town);
        data.CODDEN_DM = MappingTools.HandleString(source.Product);
        data.CODEQU_EQ = MappingTools.HandleString(source.HarvestTeam);
        data.CODEXT_MP = MappingTools.HandleString(source.ExternalCode);
        data.CODTIE_TI = MappingTools.HandleString(source.Harvester);
        data.IDENTP_SU = MappingTools.HandleString(source.SurfaceIdentifier);
        data.IDTVTK_MP = MappingTools.HandleString(source.VinitecaSurfaceIdentifier);
        data.NBRCAI_MP = source.CratesCount;
        data.ETACRT_MP = MappingTools.HandleString(source.CurrentState);
        data.CENDEP_MP = MappingTools.HandleString(source.DepartureCenter);
        data.CENARR_MP = MappingTools.HandleString(source.ArrivalCenter);
        // A missing last sending or receipt date is stored as DateTime.MinValue rather than left
        // empty.
        data.DTHDEP_MP = !source.LastSending.HasValue ? DateTime.MinValue : source.LastSending.Value;
        data.DTHARR_MP = !source.LastReceipt.HasValue ? DateTime.MinValue : source.LastReceipt.Value;
        data.VEHCRT_MP = MappingTools.HandleString(source.CurrentVehicle);
        data.DERVEH_MP = MappingTools.HandleString(source.LastUsedVehicle);
        data.EXPVTK_MP = MappingTools.HandleString(source.VinitecaHarvester);
        data.NPARCL_MP = MappingTools.HandleString(source.ParcelCode);
        data.PART01_MP = MappingTools.HandleString(source.CustomData1);
        data.PART02_MP = MappingTools.HandleString(source.CustomData2);
        data.PART03_MP = MappingTools.HandleString(source.CustomData3);
        data.PART04_MP = MappingTools.HandleString(source.CustomData4);
        data.PART05_MP = MappingTools.HandleString(source.CustomData5);
        data.CODNOT_NQ = MappingTools.HandleString(source.QualityNote);
        // HarvestDate is read through .Value, so it must be set; a null HarvestDate throws
        // InvalidOperationException here.
        data.DATCUE_MP = MappingTools.ToDateOnly(source.HarvestDate.Value);

        return data;
    }
}
