/*
 * Validates a tasting result asynchronously and adds every failure to the shared ValidationResult.
 * After the null and tank-code checks, CheckTank follows the tank's links in the database from
 * tank to product, product family and master family. It stops at the first missing link, so it
 * adds at most one failure. The period must then be "1", "2" or "3", and ParameterTools must find
 * a year at the start of that period's end bound. All lookups use the dal given to the
 * constructor.
 */
using Id.Common.Condition;
using Id.Common.Text;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Tools;
using Id.Cuverie.Model.Tasting;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Tasting
{
  public class TastingResultInfoValidator : AbstractAsyncValidator<TastingResult>
  {
    private ILanteNiaDal dal;
    public TastingResultInfoValidator(ILanteNiaDal dal)
    {
      this.dal = dal;
    }

    protected override async Task DoValidation(TastingResult obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
      Check(result, Conditions.IsNotNull<TastingResult>(), obj, "TastingResult", "L'objet TastingResult ne peut pas être null");

      // Returning here keeps the later checks, which read obj's members, from running on a null
      // object.
      if (obj is null)
        return;

      Check(result, Conditions.IsRequired<string>(), obj?.CodeCuve, "CodeCuve", "Le code cuve n'est pas renseigné");

      // tank check
      await CheckTank(obj, result);

      // date period check
      if (!obj.Periode.IsOneOf(["1", "2", "3"]))
      {
        // Only the exact strings "1", "2" and "3" pass, which are the same values
        // ParameterTools.GetPeriodByDate can return.
        result.AddFailure(new ValidationFailure("Periode", obj?.Periode, "La date fournie ne correspond à aucune période de dégustation dans iDCuvePro."));
      }

      // determine the max year with paramcat value (VCP_DEGPF1..3 , VATCOD_PC = 01)
      ParameterTools paramTools = new ParameterTools(dal);
      // Runs even when the period check failed; the year is the first four characters of the
      // VCP_DEGPF parameter named by the period.
      string maxYear = await paramTools.GetPeriodMaxYear(obj.Periode);

      if (maxYear == "")
      {
        // An empty result means the parameter was not found or its text has fewer than four
        // characters, so the failure names no property and no value.
        result.AddFailure(new ValidationFailure("", "", "L'année n'a pas pu être déterminée avec la borne maximum de la période de dégustation dans iDCuvePro."));
      }
    }

    /// <summary>
    /// Each step returns right after adding a failure, because the next lookup needs a code read
    /// from the record just found.
    /// </summary>
    private async Task CheckTank(TastingResult obj, ValidationResult result)
    {
      // A null or empty code skips the whole chain; the required check in DoValidation covers that
      // case.
      if (string.IsNullOrEmpty(obj.CodeCuve))
        return;

      // verif cuve
      ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
      TankPk tankKey = new TankPk { Code = obj?.CodeCuve };
      cuve? currentTank = await tankManager.GetByCode(dal, tankKey).GetObjectAsync();

      if (currentTank is null)
      {
        // This failure names the input field, while the later ones use TABLE.COLUMN names that
        // point at the stored data that broke the chain.
        result.AddFailure(new ValidationFailure(nameof(TastingResult.CodeCuve), obj.CodeCuve, $"Le code cuve n'existe pas"));
        return;
      }

      // verif cuve non vide
      if (string.IsNullOrEmpty(currentTank.CODPRO_PR))
      {
        // A tank whose product code is empty holds no product, so there is nothing further to
        // check.
        result.AddFailure(new ValidationFailure($"CUVE.CODPRO_PR", "", $"La cuve {obj.CodeCuve} est vide."));
        return;
      }

      // verif produit existant en base
      IProductManager productManager = ManagerFactory.GetManager<IProductManager>();
      ProductPk productKey = new ProductPk { Code = currentTank.CODPRO_PR };
      produit? currentProduct = await productManager.GetByCode(dal, productKey).GetObjectAsync();
      if (currentProduct is null)
      {
        result.AddFailure(new ValidationFailure($"PRODUIT.CODPRO_PR", currentTank.CODPRO_PR, $"Produit {currentTank.CODPRO_PR} non trouvé en base."));
        return;
      }

      // verif famille produit defini
      if (string.IsNullOrEmpty(currentProduct.CODFPR_FP))
      {
        result.AddFailure(new ValidationFailure($"PRODUIT.CODPRO_PR", currentTank.CODPRO_PR, $"Le produit {currentTank.CODPRO_PR} n'a pas de famille de produit."));
        return;
      }

      // verif famille produit existante
      IProductFamilyManager productFamilyManager = ManagerFactory.GetManager<IProductFamilyManager>();
      ProductFamilyPk productFamilyKey = new ProductFamilyPk { Code = currentProduct.CODFPR_FP };
      fampro? currentProdFam = await productFamilyManager.GetByCode(dal, productFamilyKey).GetObjectAsync();
      if (currentProdFam is null)
      {
        result.AddFailure(new ValidationFailure($"FAMPRO.CODFPR_FP", currentProduct.CODFPR_FP, $"Famille de produit {currentProduct.CODFPR_FP} non trouvée en base."));
        return;
      }

      // verif grande famille produit defini
      if (string.IsNullOrEmpty(currentProdFam.CODGFP_GP))
      {
        result.AddFailure(new ValidationFailure($"FAMPRO.CODFPR_FP", currentProduct.CODFPR_FP, $"La famille de produit {currentProduct.CODFPR_FP} n'a pas de grande famille."));
        return;
      }

      // verif grande famille produit existante
      IProductMasterFamilyManager productMasterFamilyManager = ManagerFactory.GetManager<IProductMasterFamilyManager>();
      ProductMasterFamilyPk productMasterFamilyKey = new ProductMasterFamilyPk { Code = currentProdFam.CODGFP_GP };
      gfampro? currentProdMasterFam = await productMasterFamilyManager.GetByCode(dal, productMasterFamilyKey).GetObjectAsync();
      if (currentProdMasterFam is null)
      {
        result.AddFailure(new ValidationFailure($"GFAMPRO.CODGFP_GP", currentProdFam.CODGFP_GP, $"Grande famille de produit {currentProdFam.CODGFP_GP} non trouvé en base."));
        return;
      }

      // verif grande famille produit VCP
      if (currentProdMasterFam.VCPDEG_GP != "O")
      {
        result.AddFailure(new ValidationFailure($"GFAMPRO.VCPDEG_GP", currentProdMasterFam.VCPDEG_GP, $"La grande famille de produit {currentProdMasterFam.CODGFP_GP} n’est pas gérée dans les analyses sensorielles spécifique VCP."));
      }
    }
  }
}
