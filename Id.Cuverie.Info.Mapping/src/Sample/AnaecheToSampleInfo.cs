/*
 * Builds a SampleInfo from one anaeche row, mostly by direct copy. There are five conversions: two
 * flags go through MappingTools.StringToBool, the creation moment is assembled from separate date
 * and hour columns, the input date is read from its date column alone, and the volume is cast to
 * decimal.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    /// <summary>anaeche -> SampleInfo.</summary>
    public class AnaecheToSampleInfo : AbstractGenericMapper<anaeche, SampleInfo>
    {
        protected override SampleInfo DoTransformation(anaeche source, IMappingContext context)
        {
            // CreationDateTime combines DATCRE_AE and HEUCRE_AE in a single
            // MappingTools.MakeDateTime call. InputDateTime is given no hour column, because only
            // DATSAI_AE is passed to StringToDate.
            return new SampleInfo
            {
                SampleNumber = source.NUMECH_AE,
                SampleType = source.TYPECH_AE,
                CalculatedSample = MappingTools.StringToBool(source.ECHCAL_AE),
                AnalysisGroup = source.CODANA_AG,
                CreationDateTime = MappingTools.MakeDateTime(source.DATCRE_AE, source.HEUCRE_AE),
                InputDateTime = MappingTools.StringToDate(source.DATSAI_AE),
                BatchNumber = source.NUMLOT_AL,
                GlassNumber = source.NVERRE_AE,
                Site = source.CODSIT_SE,
                WineTank = source.CODCUV_CU,
                Product = source.CODPRO_PR,
                Stage = source.CODSTA_ST,
                ExternalLaboratory = source.CODLAB_AE,
                Volume = (decimal)source.VOLUME_CU,
                Observations = source.OBSERV_AE,
                TastingNumber = source.NUMDEG_AE,
                CalculationOrder = source.ORDECH_AE,
                InputFile = source.NOMFIC_AE,
                EditedLabel = MappingTools.StringToBool(source.ETQEDT_AE),
                AdditionalObservations1 = source.OBSCO1_AE,
                AdditionalObservations2 = source.OBSCO2_AE
            };
        }
    }
}
