/*
 * Writes a SampleInfo into an anaeche sample record. An update reuses the record from an
 * UpdateMappingContext, and any other call creates one keyed by sample number and type. The rest
 * is then assigned in both cases through MappingTools: flags through BoolToString, text through
 * HandleString, and date-times through the date and time string helpers.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    public class SampleInfoToAnaeche : AbstractGenericMapper<SampleInfo, anaeche>
    {
        protected override anaeche DoTransformation(SampleInfo source, IMappingContext context)
        {
            anaeche target = null;

            if (context is UpdateMappingContext<anaeche> updateContext)
            {
                target = updateContext.Data;
            }
            else
            {
                // Sample number and type are only set on creation, so an update leaves both
                // unchanged.
                target = new anaeche()
                {
                    NUMECH_AE = source.SampleNumber,
                    TYPECH_AE = source.SampleType
                };
            }

            target.ECHCAL_AE = MappingTools.BoolToString(source.CalculatedSample);
            // AnalysisGroup is the one text field copied without HandleString.
            target.CODANA_AG = source.AnalysisGroup;
            // CreationDateTime fills two columns, once through ToDateString and once through
            // ToTimeString, while InputDateTime is only written through ToDateString.
            target.DATCRE_AE = MappingTools.ToDateString(source.CreationDateTime);
            target.HEUCRE_AE = MappingTools.ToTimeString(source.CreationDateTime);
            target.DATSAI_AE = MappingTools.ToDateString(source.InputDateTime);
            target.NUMLOT_AL = MappingTools.HandleString(source.BatchNumber);
            target.NVERRE_AE = MappingTools.HandleString(source.GlassNumber);
            target.CODSIT_SE = MappingTools.HandleString(source.Site);
            target.CODCUV_CU = MappingTools.HandleString(source.WineTank);
            target.CODPRO_PR = MappingTools.HandleString(source.Product);
            target.CODSTA_ST = MappingTools.HandleString(source.Stage);
            target.CODLAB_AE = MappingTools.HandleString(source.ExternalLaboratory);
            target.VOLUME_CU = (double)source.Volume;
            target.OBSERV_AE = MappingTools.HandleString(source.Observations);
            target.NUMDEG_AE = MappingTools.HandleString(source.TastingNumber);
            target.ORDECH_AE = MappingTools.HandleString(source.CalculationOrder);
            target.NOMFIC_AE = MappingTools.HandleString(source.InputFile);
            target.ETQEDT_AE = MappingTools.BoolToString(source.EditedLabel);
            target.OBSCO1_AE = MappingTools.HandleString(source.AdditionalObservations1);
            target.OBSCO2_AE = MappingTools.HandleString(source.AdditionalObservations2);

            return target;
        }
    }
}
