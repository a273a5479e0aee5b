/*
 * Builds a PressCenterEditionInfo from a docpdf entity row by copying its start and end dates,
 * third-party code, document hash and document identifier one field at a time; the mapping context
 * is ignored.
 */
using Id.Common.Mapping;
using Id.Cuverie.Model.Laboratory.Editions;

namespace Id.Cuverie.Info.Mapping.Laboratory.Editions
{
    public class PressCenterEditionDataToInfo : AbstractGenericMapper<Data.Entities.Model.docpdf, PressCenterEditionInfo>
    {
        protected override PressCenterEditionInfo DoTransformation(Data.Entities.Model.docpdf source, IMappingContext context)
        {
            return new PressCenterEditionInfo()
            {
                StartDate = source.DATDEB_XX,
                EndDate = source.DATFIN_XX,
                Third = source.CODTIE_TI,
                DocumentHash = source.HASHDC_XX,
                DocumentId = source.GUIDOC_XX
            };
        }
    }
}
