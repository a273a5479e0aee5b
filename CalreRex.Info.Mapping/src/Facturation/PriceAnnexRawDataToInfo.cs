/*
 * Maps only a panxent price annex header to a PriceAnnexInfo and leaves Articles and Rubrics
 * unset. PriceAnnexDataToInfo requests this pair for source.Header before it adds the lists.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation
{
    public class PriceAnnexRawDataToInfo : AbstractGenericMapper<panxent, PriceAnnexInfo>
    {
        protected override PriceAnnexInfo DoTransformation(panxent source, IMappingContext context)
        {
            // ORDRES_XX is cast to long; the other columns are copied unchanged.
            return new PriceAnnexInfo
            {
                Year = source.ANNEEV_XX,
                Code = source.CODANX_AN,
                Label = source.LIBANX_AN,
                ShortLabel = source.LIBRED_AN,
                EditAmounts = source.EDTMNT_AN,
                ActiveData = source.ACTIVE_XX,
                Order = (long)source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };
        }
    }
}
