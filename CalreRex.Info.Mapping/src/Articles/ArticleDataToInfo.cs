/*
 * Turns one particl entity into a new ArticleInfo by copying column values onto properties.
 * General article fields, fifteen custom data slots and the active, order and trace values sit
 * directly on ArticleInfo. Stock columns are grouped into a nested StockData, and one column goes
 * into a nested ShareCapitalData. The mapper keeps no state and builds a fresh object on each call
 * of the override.
 */
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using CalreRex.Info.Model.Articles;

namespace CalreRex.Info.Mapping.Articles;

public class ArticleDataToInfo : AbstractGenericMapper<particl, ArticleInfo>
{
  protected override ArticleInfo DoTransformation(particl source, IMappingContext context)
  {
    // Both nested objects are built inline, so every result has a non-null StockData and
    // ShareCapitalData. Order is the one value passed through an explicit cast to long; the rest
    // keep their column types.
    return new ArticleInfo
    {
      Code = source.CODART_AR,
      Label = source.LIBART_AR,
      ShortLabel = source.LIBRED_AR,
      EditingLabel = source.LIBFAC_AR,
      Stage = source.STDART_AR,
      Unit = source.CODUNI_UF,
      Family = source.CODFAR_FA,
      IsPressBookArticle = source.CNTPRS_AR,
      CustomData01 = source.PART01_AR,
      CustomData02 = source.PART02_AR,
      CustomData03 = source.PART03_AR,
      CustomData04 = source.PART04_AR,
      CustomData05 = source.PART05_AR,
      CustomData06 = source.PART06_AR,
      CustomData07 = source.PART07_AR,
      CustomData08 = source.PART08_AR,
      CustomData09 = source.PART09_AR,
      CustomData10 = source.PART10_AR,
      CustomData11 = source.PART11_AR,
      CustomData12 = source.PART12_AR,
      CustomData13 = source.PART13_AR,
      CustomData14 = source.PART14_AR,
      CustomData15 = source.PART15_AR,
      Stock = new ArticleInfo.StockData
      {
        AppellationCategory = source.CODCAA_CA,
        TirageGroup = source.CODGTR_GT,
        DefaultLocation = source.CODEMP_EM,
        DefaultPhysicalBatch = source.LOTPHY_AR,
        DefaultPhysicalYear = source.ANNPHY_AR,
        DefaultDutyBatch = source.LOTDRT_AR,
        DefaultDutyYear = source.ANNDRT_AR,
        DefaultProduct = source.CODDEN_DM,
        DefaultRanking = source.CODAPP_AP,
        Stage = source.CODSTD_SD,
        Billable = source.FACTUR_AR,
        GrossWeight = source.PDSBRT_AR,
        NetWeight = source.PDSNET_AR
      },
      ShareCapital = new ArticleInfo.ShareCapitalData
      {
        UsedInCapital = source.GSTCSO_AR,
      },
      ActiveData = source.ACTIVE_XX,
      Order = (long)source.ORDRES_XX,
      CreationTrace = source.QCREAT_XX,
      ModificationTrace = source.QMODIF_XX,
    };
  }
}
