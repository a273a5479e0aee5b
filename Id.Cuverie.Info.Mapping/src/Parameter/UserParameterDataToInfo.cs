/*
 * Copies one parutilis row into a UserParameterInfo, keyed by user, section, keyword and index.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Parameter;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Parameter
{
    public class UserParameterDataToInfo : AbstractGenericMapper<parutilis, UserParameterInfo>
    {
        protected override UserParameterInfo DoTransformation(parutilis source, IMappingContext context)
        {
            // The four value columns are grouped into one ParameterValueInfo and copied unchanged.
            // The date and hour columns are not converted here.
            return new UserParameterInfo
            {
                User = source.CODUTI_UT,
                Section = source.CODSEC_PU,
                Keyword = source.CODMTC_PU,
                Index = source.INDICE_PU,
                Value = new ParameterValueInfo()
                {
                    TextValue = source.VATEXT_PU,
                    NumericValue = source.VAMONE_PU,
                    DateValue = source.VADATE_PU,
                    HourValue = source.VAHEUR_PU
                }
            };
        }
    }
}
