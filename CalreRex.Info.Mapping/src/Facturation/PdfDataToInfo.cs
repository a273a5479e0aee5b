/*
 * Copies a pcttdoc row, a contract's stored PDF with its year, contract number, index, company and
 * third keys, into a PdfInfo.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation
{
    public class PdfDataToInfo : AbstractGenericMapper<pcttdoc, PdfInfo>
    {
        protected override PdfInfo DoTransformation(pcttdoc source, IMappingContext context)
        {
            // NUMENR_XX is cast to long. DOCPDF_XX is assigned to Pdf as is.
            return new PdfInfo
            {
                NumEnr = (long)source.NUMENR_XX,
                Year = source.ANNEEV_XX,
                ContractIndex = source.INDCTT_TT,
                ContractNumber = source.NUMCTT_TT,
                Pdf = source.DOCPDF_XX,
                Company = source.CODSOC_SO,
                Third = source.CODTIE_TI
            };
        }
    }
}
