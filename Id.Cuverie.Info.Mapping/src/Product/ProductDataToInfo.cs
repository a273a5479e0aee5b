/*
 * Expands one produit row into a ProductInfo. Most columns are copied straight across. Related
 * columns are gathered into nested objects: oenological product data, the eight text parameters,
 * composition volumes, tasting, mixing, fermentation and active ingredients. Text flags become
 * booleans through StringToBool, the creation date text goes through StringToDate, and
 * floating-point columns are cast to decimal. ProductInfoToData maps back, but it only copies a
 * nested group when that group is not null, whereas this mapper always creates every nested
 * object.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product
{
  public class ProductDataToInfo : AbstractGenericMapper<produit, ProductInfo>
  {
    /// <summary>
    /// A double cast to decimal throws OverflowException when the value is NaN, infinite or outside
    /// decimal's range. Ordinary values are rounded to at most 15 significant digits, so a stored
    /// 0.1 reads back as 0.1m.
    /// </summary>
    protected override ProductInfo DoTransformation(produit source, IMappingContext context)
    {
      // Every nested object is built even when all its columns are empty, so this mapper never
      // returns a null OenoProductData, Parameters, Composition, Tasting, Mixing, Ferment or
      // ActiveIngredient. Linked items such as Family, Claim, Stage or Ingredient stay as raw
      // codes, and no related record is loaded. COUPLA_XX is assigned to PlanColor directly, while
      // ProductInfoToData casts PlanColor back to int.
      return new ProductInfo
      {
        Code = source.CODPRO_PR,
        Label = source.LIBPRO_PR,
        PlankLabel = source.PLANCH_PR,
        Family = source.CODFPR_FP,
        Type = source.TYPPRO_PR,
        Year = source.ANNEEP_PR,
        Color = source.COULEU_PR,
        Claim = source.CODREV_RV,
        Origin = source.ORIGIN_PR,
        OenoProductData = new OenoProductInfo {
          Unit = source.UNITEP_PR,
          BaseProduct = source.PROBAS_PR.StringToBool(),
          StorageUnit = source.POUNIS_PR,
          Coefficient = (decimal)source.POCOEF_PR,
          AlertThreshold = (decimal)source.ASEUIL_PR,
          WithoutQuantity = source.POSQTE_PR.StringToBool(),
          BatchNumber = source.NUMLOT_PO
        },
        BatchInput = source.GESLOT_PR.StringToBool(),
        Made = source.PROFAB_PR.StringToBool(),
        HandleExpirationDate = source.GESDLU_PR.StringToBool(),
        CleaningProduct = source.PRONET_PR.StringToBool(),
        Parameters = new ParameterProductInfo {
          Parameter1 = source.VATXT1_PR,
          Parameter2 = source.VATXT2_PR,
          Parameter3 = source.VATXT3_PR,
          Parameter4 = source.VATXT4_PR,
          Parameter5 = source.VATXT5_PR,
          Parameter6 = source.VATXT6_PR,
          Parameter7 = source.VATXT7_PR,
          Parameter8 = source.VATXT8_PR
        },
        Specifications = source.CCHARG_XX,
        SpecificationsIdentifier = source.CODCCH_CS,
        Brand = source.MARQUE_PR,
        Stage = source.CODSTA_ST,
        VineyardFamily = source.CODFCR_FC,
        Vineyard = source.CODCRU_CR,
        GrapeVariety = source.CODCEP_CE,
        GrapeVarietyColor = source.COULEU_CE,
        FractionType = source.CODTFR_FT,
        GrapeProductType = source.TYPRAI_PR,
        Company = source.CODSOC_SO,
        CreationDate = source.DATCRE_PR.StringToDate(),
        Composition = new ProductCompositionInfo {
          Trace = source.GESCOM_PR.StringToBool(),
          OenologicalTrace = source.GESOEN_PR.StringToBool(),
          NomenclatureVolume1 = (decimal)source.VOLNMC_01,
          NomenclatureVolume2 = (decimal)source.VOLNMC_02,
          ClassicVolume1 = (decimal)source.VOLCLQ_01,
          ClassicVolume2 = (decimal)source.VOLCLQ_02,
          HarvestVolume1 = (decimal)source.VOLVDG_01,
          HarvestVolume2 = (decimal)source.VOLVDG_02
        },
        PlanColor = source.COUPLA_XX,
        ArchiveVolume = (decimal)source.ARCVOL_PR,
        AdminArticle = source.ARTREG_PR,
        BlendingGroupin = source.REGASS_PR,
        AveragePriceHl = source.VALEUR_PR,
        Tasting = new ProductDegustationInfo{
          Observation1 = source.OBDEG1_PR,
          Observation2 = source.OBDEG2_PR,
          Scale = (decimal)source.ECHDEG_PR
        },
        WinemakingComments = source.COMMEN_PR,
        Mixing = new ProductMicturitionInfo{
          Category = source.CATMIX_PR
        },
        Ferment = new ProductFermentInfo{
          Category = source.CATFER_PR
        },
        PressuringCustomData = source.CPRPAR_PR,
        Concentration = (decimal)source.CONCEN_PR,
        ActiveIngredient = new ProductActiveIngredient{
          Code1 = source.CODMA1_PR,
          Rate1 = (decimal)source.TAXMA1_PR,
          Code2 = source.CODMA2_PR,
          Rate2 = (decimal)source.TAXMA2_PR,
          Code3 = source.CODMA3_PR,
          Rate3 = (decimal)source.TAXMA3_PR
        },
        ManualDestocking = source.DESMAN_PR.StringToBool(),
        DetectionThreshold = (decimal)source.CSEUIL_PR,
        Ingredient = source.CODING_IG,
        ActiveData = source.PACTIF_PR.StringToBool()
      };
    }
  }
}
