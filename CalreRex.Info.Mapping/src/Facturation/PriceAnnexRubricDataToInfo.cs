/*
 * Copies one panxrub price annex rubric row into a PriceAnnexRubricInfo: a rubric code with its
 * reference column, price-modified flag and price.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation
{
    public class PriceAnnexRubricDataToInfo : AbstractGenericMapper<panxrub, PriceAnnexRubricInfo>
    {
        protected override PriceAnnexRubricInfo DoTransformation(panxrub source, IMappingContext context)
        {
            // COLREF_AN is cast to short for ReferenceColumn.
            return new PriceAnnexRubricInfo
            {
                Year = source.ANNEEV_XX,
                Rubric = source.CODRUB_RU,
                ReferenceColumn = (short)source.COLREF_AN,
                IsPriceModified = source.PRXMOD_AN,
                Price = source.PRXFAC_AN
            };
        }
    }
}
