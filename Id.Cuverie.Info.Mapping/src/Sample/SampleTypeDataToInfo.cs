/*
 * Reads an anatyp analysis type record into a SampleTypeInfo. Identifying columns are copied
 * directly, and TYPANA_AT is cast to the AnalysisType enum. The other columns are split into three
 * nested objects: input constraints (digit lengths, bounds, and blocking and mandatory flags),
 * graph bounds and colour, and anomaly action and message. The blocking, mandatory and active text
 * flags are converted with MappingTools.StringToBool.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    public class SampleTypeDataToInfo : AbstractGenericMapper<anatyp, SampleTypeInfo>
    {
        protected override SampleTypeInfo DoTransformation(anatyp source, IMappingContext context)
        {
            // The enum cast does not validate, so a TYPANA_AT value with no matching AnalysisType
            // member still passes through as that number.
            return new SampleTypeInfo
            {
                Code = source.CODANA_AT,
                Label = source.LIBANA_AT,
                ShortLabel = source.LIBRED_AT,
                Unit = source.UNITEM_AT,
                Type = (AnalysisType)source.TYPANA_AT,

                Constraints = new SampleTypeConstraintInfo
                {
                    IntegerPartLength = source.LONGEN_AT,
                    DecimalPartLength = source.LONGDE_AT,
                    MinimumValue = source.VALMIN_AT,
                    MaximumValue = source.VALMAX_AT,
                    Blocking = MappingTools.StringToBool(source.VALBLQ_AT),
                    Mandatory = MappingTools.StringToBool(source.SOBLMC_AT)
                },

                GraphicSettings = new SampleTypeGraphicInfo
                {
                    MinimumValue = source.GRAMIN_AT,
                    MaximumValue = source.GRAMAX_AT,
                    Color = source.GRACOU_AT
                },

                AnomalySettings = new SampleTypeAnomalyInfo
                {
                    Action = source.ANOIMP_AT,
                    Message = source.ANOMES_AT
                },

                ActiveData = MappingTools.StringToBool(source.ACTIVE_XX),
                Order = source.ORDRES_XX
            };
        }

    }
}
