/*
 * Validates the search model for capital states. Order and share type must be defined enum values,
 * a company code is required and must exist, and each listed third-party and product code must
 * exist. Each check adds to the same result instead of stopping, so one call reports every
 * failure.
 */
using CalreRex.Data.Entities.Manager.CapitalShare;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.CapitalShare;
using Id.Common.Condition;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using System.Threading;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.CapitalShare
{
    public class FindCapitalStateModelValidator : AbstractAsyncValidator<FindCapitalStateModel>
    {
        private ILanteNiaDal dal;

        public FindCapitalStateModelValidator(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        protected override async Task DoValidation(FindCapitalStateModel obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Validation.Check(result,
                Conditions.IsInEnum<CapitalStateOrderInfo>(), () => obj.Order, "Le type est invalide");

            Validation.Check(result,
               Conditions.IsInEnum<CapitalShareTypeInfo>(), () => obj.Filters.Type, "Le type est invalide");

            Validation.Check(result,
               Conditions.IsRequired<string>(), () => obj.Filters.Company, "La societe est obligatoire");
            // Existence is checked against psociet rows keyed by the company code.
            await Validation.CheckAsync(result,
               new DataExistsCondition<psociet>(dal), new CompanyPk() { Code = obj.Filters.Company }, nameof(obj.Filters.Company), "La societe n'existe pas");
            if (obj.Filters?.Thirds != null)
            {
                // Each code is looked up separately, so two unknown third parties add two failures
                // under the name tiers.
                foreach (var third in obj.Filters.Thirds)
                {
                    await Validation.CheckAsync(result,
                  new DataExistsCondition<ptiersp>(dal), new ThirdPk() { Code = third }, "tiers", "Le tiers n'existe pas");
                }
            }
            if (obj.Filters?.Products != null)
            {
                // Product codes are checked the same way against pprocso, with failures recorded
                // under produits.
                foreach (var product in obj.Filters.Products)
                {
                    await Validation.CheckAsync(result,
                  new DataExistsCondition<pprocso>(dal), new ProductPk() { Code = product }, "produits", "Le produit n'existe pas");
                }
            }
        }
    }
}
