/*
 * Converts one paramcat record into a GeneralParameterInfo. It copies the category's type, index,
 * letter and label as they are, and gathers the four typed value columns (text, numeric, date and
 * hour) into one nested ParameterValueInfo. The context argument is not read.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Parameter;

namespace Id.Cuverie.Info.Mapping.Parameter
{
    public class GeneralParameterDataToInfo : AbstractGenericMapper<paramcat, GeneralParameterInfo>
    {
        protected override GeneralParameterInfo DoTransformation(paramcat source, IMappingContext context)
        {
            // All four value columns are copied together, so a parameter that uses one kind of
            // value still carries whatever the other three columns hold.
            return new GeneralParameterInfo
            {
                Type = source.TYPCAT_PC,
                Index = source.NUMERO_PC,
                Letter = source.LCOMBO_PC,
                Label = source.LIBCAT_PC,
                Value = new ParameterValueInfo
                {
                    TextValue = source.VATEXT_PC,
                    NumericValue = source.VAMONE_PC,
                    DateValue = source.VADATE_PC,
                    HourValue = source.VAHEUR_PC
                }

            };
        }
    }
}
