/*
 * Assembles a PriceAnnexInfo from a PriceAnnex aggregate by delegating to MapperFacade. The header
 * gives the base object, and the article and rubric lists are then attached to it.
 */
using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation
{
    public class PriceAnnexDataToInfo : AbstractGenericMapper<PriceAnnex, PriceAnnexInfo>
    {
        protected override PriceAnnexInfo DoTransformation(PriceAnnex source, IMappingContext context)
        {
            // The panxent-to-PriceAnnexInfo pair is the one PriceAnnexRawDataToInfo implements. It
            // returns the info with Articles and Rubrics unset.
            var result = MapperFacade.Map<panxent, PriceAnnexInfo>(source.Header, context);

            // A null Articles or Rubrics leaves the matching list on the header-mapped result
            // untouched.
            if (source.Articles != null)
            {
                result.Articles = MapperFacade.MapList<panxdet, PriceAnnexArticleInfo>(source.Articles, context);
            }

            if (source.Rubrics != null)
            {
                result.Rubrics = MapperFacade.MapList<panxrub, PriceAnnexRubricInfo>(source.Rubrics, context);
            }

            return result;
        }
    }
}
