/*
 * Writes a ProductInfo into a produit record. An UpdateMappingContext supplies the existing record
 * to change; any other context, null included, yields a new record carrying the product code.
 * Plain fields are then written through HandleString, flags through BoolToString and decimals as
 * doubles. Each nested group (oenological data, parameters, composition, tasting, mixing,
 * fermentation and active ingredients) is written only when it is not null, so a missing group
 * leaves its columns as they were.
 */
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Product;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Mapping.Product
{
  public class ProductInfoToData : AbstractGenericMapper<ProductInfo, produit>
  {

    protected override produit DoTransformation(ProductInfo source, IMappingContext context)
    {
      produit target = null;

      if (context is UpdateMappingContext<produit> updateContext)
      {
        target = updateContext.Data;
      }
      else
      {
        // CODPRO_PR is only set here, so an update never changes the product code of the loaded
        // record, even when source.Code differs.
        target = new produit
        {
          CODPRO_PR = source.Code
        };
      }

      // Top-level fields are written unconditionally, so on update each one replaces the stored
      // value, even when the info leaves it unset.
      target.LIBPRO_PR    = source.Label.HandleString();
      target.PLANCH_PR    = source.PlankLabel.HandleString();
      target.CODFPR_FP    = source.Family.HandleString();
      target.TYPPRO_PR    = source.Type.HandleString();
      target.ANNEEP_PR    = source.Year.HandleString();
      target.COULEU_PR    = source.Color.HandleString();
      target.CODREV_RV    = source.Claim.HandleString();
      target.ORIGIN_PR    = source.Origin.HandleString();

      // When OenoProductData is null, these seven columns are skipped: on update they keep the
      // stored values, and on create they stay at the defaults of a new produit.
      if (source.OenoProductData != null)
      {
      target.UNITEP_PR = source.OenoProductData.Unit.HandleString();
      target.PROBAS_PR = source.OenoProductData.BaseProduct.BoolToString();
      target.POUNIS_PR = source.OenoProductData.StorageUnit.HandleString();
      // Converting decimal to double cannot overflow, but digits beyond double's precision of
      // about 15 to 17 significant digits are lost.
      target.POCOEF_PR = (double)source.OenoProductData.Coefficient;
      target.ASEUIL_PR = (double)source.OenoProductData.AlertThreshold;
      target.POSQTE_PR = source.OenoProductData.WithoutQuantity.BoolToString();
      target.NUMLOT_PO = source.OenoProductData.BatchNumber.HandleString();
      }

      target.GESLOT_PR  = source.BatchInput.BoolToString();
      target.PROFAB_PR  = source.Made.BoolToString();
      target.GESDLU_PR  = source.HandleExpirationDate.BoolToString();
      target.PRONET_PR  = source.CleaningProduct.BoolToString();

      // ProductDataToInfo always fills Parameters, so an info read through it and written back
      // writes all eight text parameters.
      if(source.Parameters != null){
      target.VATXT1_PR  = source.Parameters.Parameter1.HandleString();
      target.VATXT2_PR  = source.Parameters.Parameter2.HandleString();
      target.VATXT3_PR  = source.Parameters.Parameter3.HandleString();
      target.VATXT4_PR  = source.Parameters.Parameter4.HandleString();
      target.VATXT5_PR  = source.Parameters.Parameter5.HandleString();
      target.VATXT6_PR  = source.Parameters.Parameter6.HandleString();
      target.VATXT7_PR  = source.Parameters.Parameter7.HandleString();
      target.VATXT8_PR  = source.Parameters.Parameter8.HandleString();
      }

      target.CCHARG_XX = source.Specifications.HandleString();
      target.CODCCH_CS = source.SpecificationsIdentifier.HandleString();
      target.MARQUE_PR = source.Brand.HandleString();
      target.CODSTA_ST = source.Stage.HandleString();
      target.CODFCR_FC = source.VineyardFamily.HandleString();
      target.CODCRU_CR = source.Vineyard.HandleString();
      target.CODCEP_CE = source.GrapeVariety.HandleString();
      target.COULEU_CE = source.GrapeVarietyColor.HandleString();
      target.CODTFR_FT = source.FractionType.HandleString();
      target.TYPRAI_PR = source.GrapeProductType.HandleString();
      target.CODSOC_SO = source.Company.HandleString();
      // CreationDate is turned into text through ToDateString and is overwritten on update as
      // well.
      target.DATCRE_PR = source.CreationDate.ToDateString();

      if(source.Composition != null){
      target.GESCOM_PR = source.Composition.Trace.BoolToString();
      target.GESOEN_PR = source.Composition.OenologicalTrace.BoolToString();
      target.VOLNMC_01 = (double)source.Composition.NomenclatureVolume1;
      target.VOLNMC_02 = (double)source.Composition.NomenclatureVolume2;
      target.VOLCLQ_01 = (double)source.Composition.ClassicVolume1;
      target.VOLCLQ_02 = (double)source.Composition.ClassicVolume2;
      target.VOLVDG_01 = (double)source.Composition.HarvestVolume1;
      target.VOLVDG_02 = (double)source.Composition.HarvestVolume2;
      }

      // PlanColor is cast to int for COUPLA_XX, while the read side assigns COUPLA_XX directly.
      target.COUPLA_XX = (int)source.PlanColor;
      target.ARCVOL_PR = (double)source.ArchiveVolume;
      target.ARTREG_PR = source.AdminArticle.HandleString();
      target.REGASS_PR = source.BlendingGroupin.HandleString();
      target.VALEUR_PR = source.AveragePriceHl.HandleString();

      if(source.Tasting != null){
      target.OBDEG1_PR = source.Tasting.Observation1.HandleString();
      target.OBDEG2_PR = source.Tasting.Observation2.HandleString();
      target.ECHDEG_PR = (double)source.Tasting.Scale;
      }

      target.COMMEN_PR = source.WinemakingComments.HandleString();

      // Mixing and Ferment each carry one category and are guarded separately, so one can be
      // written while the other keeps its stored value.
      if(source.Mixing != null){
      target.CATMIX_PR = source.Mixing.Category.HandleString();
      }

      if(source.Ferment != null){
      target.CATFER_PR = source.Ferment.Category.HandleString();
      }
      
      target.CPRPAR_PR = source.PressuringCustomData.HandleString();
      target.CONCEN_PR = (double)source.Concentration;

      // The three code and rate pairs are written together, so a non-null group with only Code1
      // and Rate1 set still overwrites codes 2 and 3 and their rates.
      if(source.ActiveIngredient != null){
      target.CODMA1_PR = source.ActiveIngredient.Code1.HandleString();
      target.TAXMA1_PR = (double)source.ActiveIngredient.Rate1;
      target.CODMA2_PR = source.ActiveIngredient.Code2.HandleString();
      target.TAXMA2_PR = (double)source.ActiveIngredient.Rate2;
      target.CODMA3_PR = source.ActiveIngredient.Code3.HandleString();
      target.TAXMA3_PR = (double)source.ActiveIngredient.Rate3;
      }

      target.DESMAN_PR = source.ManualDestocking.BoolToString();
      target.CSEUIL_PR = (double)source.DetectionThreshold;
      target.CODING_IG = source.Ingredient.HandleString();
      target.PACTIF_PR = source.ActiveData.BoolToString();

      return target;
    }
  }
}
