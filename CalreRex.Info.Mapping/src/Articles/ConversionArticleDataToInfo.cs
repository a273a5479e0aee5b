/*
 * Maps one partcnv entity onto a new ConversionArticleInfo, copying the source and destination
 * article codes and both trace values as they are.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using CalreRex.Info.Model.Articles;

namespace CalreRex.Info.Mapping.Articles
{
  public class ConversionArticleDataToInfo : AbstractGenericMapper<partcnv, ConversionArticleInfo>
  {
    protected override ConversionArticleInfo DoTransformation(partcnv source, IMappingContext context)
    {
      // Multiplier and divider go through explicit casts to double; every other value keeps its
      // column type.
      return new ConversionArticleInfo
      {
        SourceArticle = source.ARTSRC_AC,
        DestinationArticle = source.ARTDST_AC,
        Multiplier = (double)source.MULTIP_AC,
        Divider = (double)source.DIVISE_AC,
        CreationTrace = source.QCREAT_XX,
        ModificationTrace = source.QMODIF_XX,
      };
    }
  }
}
