/*
 * Maps an anatra row to TraceabilitySettings by converting eight separate columns, one per
 * fermentation or racking step, each through MappingTools.StringToBool. No other field is set, and
 * the mapping context is not read.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    /// <summary>anatra -> TraceabilitySettings (parametrage de tracabilite d'un groupe
    /// d'analyse).</summary>
    public class SampleGroupTraceabilitySettingsDataToInfo : AbstractGenericMapper<anatra, TraceabilitySettings>
    {
        protected override TraceabilitySettings DoTransformation(anatra source, IMappingContext context)
        {
            // The flags are independent of one another; a new step needs one more
            // column-to-property line with the same StringToBool conversion.
            return new TraceabilitySettings
            {
                BeforeAlcoholicFermentation = MappingTools.StringToBool(source.AAVTFA_AG),
                FollowUpAlcoholicFermentation = MappingTools.StringToBool(source.ASUIFA_AG),
                AfterAlcoholicFermentation = MappingTools.StringToBool(source.AFINFA_AG),
                StarterMalolacticFermentation = MappingTools.StringToBool(source.APDCMA_AG),
                SeedingMalolacticFermentation = MappingTools.StringToBool(source.AENSMA_AG),
                FollowUpMalolacticFermentation = MappingTools.StringToBool(source.ASUIFM_AG),
                AfterMalolacticFermentation = MappingTools.StringToBool(source.AFINFM_AG),
                AfterRacking = MappingTools.StringToBool(source.AAPRST_AG)
            };
        }
    }
}
