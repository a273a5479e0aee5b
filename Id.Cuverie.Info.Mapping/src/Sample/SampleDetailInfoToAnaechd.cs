/*
 * Builds a new anaechd from a SampleDetailInfo, as the inverse of AnaechdToSampleDetailInfo. Four
 * fields copy straight across, and AnalysisDate is turned back into the column form by
 * MappingTools.ToDateString.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Sample;

namespace Id.Cuverie.Info.Mapping.Sample
{
    /// <summary>SampleDetailInfo -> anaechd (dernier maillon de la chaine, vers la base).</summary>
    public class SampleDetailInfoToAnaechd : AbstractGenericMapper<SampleDetailInfo, anaechd>
    {
        protected override anaechd DoTransformation(SampleDetailInfo source, IMappingContext context)
        {
            // A new entity is created on every call, whatever context is passed; unlike
            // WineTankInfoToData, there is no branch that fills an entity carried by an update
            // context.
            return new anaechd
            {
                NUMECH_AE = source.SampleNumber,
                NUMANA_AD = source.AnalysisNumber,
                CODANA_AT = source.Analysis,
                VALANA_AD = source.Value,
                DATANA_AD = MappingTools.ToDateString(source.AnalysisDate)
            };
        }
    }
}
