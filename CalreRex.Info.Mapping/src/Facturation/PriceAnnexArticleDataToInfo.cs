/*
 * Maps a panxdet price annex article row to a PriceAnnexArticleInfo. PriceAnnexDataToInfo requests
 * this type pair from MapperFacade for its Articles list.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation
{
    public class PriceAnnexArticleDataToInfo : AbstractGenericMapper<panxdet, PriceAnnexArticleInfo>
    {
        protected override PriceAnnexArticleInfo DoTransformation(panxdet source, IMappingContext context)
        {
            // ORDCOL_AN is cast to short for Order.
            return new PriceAnnexArticleInfo
            {
                Article = source.CODART_AR,
                EditTotals = source.EDTTOT_AN,
                Order = (short)source.ORDCOL_AN
            };
        }
    }
}
