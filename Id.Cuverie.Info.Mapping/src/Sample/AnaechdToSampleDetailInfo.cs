/*
 * Reads an anaechd row into a new SampleDetailInfo. SampleNumber, AnalysisNumber, Analysis and
 * Value are copied unchanged, and AnalysisDate is converted with MappingTools.StringToDate.
 * SampleDetailInfoToAnaechd writes the same five fields back, using ToDateString for the date.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    /// <summary>anaechd -> SampleDetailInfo.</summary>
    public class AnaechdToSampleDetailInfo : AbstractGenericMapper<anaechd, SampleDetailInfo>
    {
        protected override SampleDetailInfo DoTransformation(anaechd source, IMappingContext context)
        {
            return new SampleDetailInfo
            {
                SampleNumber = source.NUMECH_AE,
                AnalysisNumber = source.NUMANA_AD,
                Analysis = source.CODANA_AT,
                Value = source.VALANA_AD,
                AnalysisDate = MappingTools.StringToDate(source.DATANA_AD)
            };
        }
    }
}
