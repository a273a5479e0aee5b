/*
 * Validates an oenological product addition. Product, third party, site and location must each be
 * filled in and must match an existing record read through the data access layer. Quantity must be
 * above zero and a date must be present. Every check writes into the same ValidationResult passed
 * to DoValidation, and derived validators inherit this sequence for their own info type.
 */
using Id.Common.Condition;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Movement.Common;
using BriroDor.Base;
using BriroDor.Validation;

using static Id.Common.Condition.Conditions;
using static Id.Common.Query.Criteria.Criteria;
using static Id.Common.Validation.Validation;

namespace Id.Cuverie.Info.Business.Movement.Common;

public class AbstractOenologicalProductAddingInfoValidator<T> : AbstractAsyncValidator<T> where T : AbstractOenologicalProductAddingInfo, new()
{
    /// <summary>
    /// Protected, so derived validators can use the same data access for any further lookups they
    /// add.
    /// </summary>
    protected ILanteNiaDal dal;

    public AbstractOenologicalProductAddingInfoValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(T obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        Validation.Check(result, IsRequired<string>(), () => obj.Product, "Le produit est obligatoire.");
        // The existence lookup runs only for a non-empty code, so a missing product yields only
        // the required message and not also a not-found message. Third party, site and location
        // follow the same pattern below.
        if (!string.IsNullOrEmpty(obj?.Product))
        {
            // The field name "Product" ties any not-found error to that property. The message
            // embeds the code that was entered.
            await CheckAsync(result, new DataExistsCondition<produit>(dal), new ProductPk { Code = obj?.Product }, "Product", $"Produit {obj?.Product} n'existe pas.");
        }

        Validation.Check(result, IsRequired<string>(), () => obj.Third, "Le tiers est obligatoire.");
        if (!string.IsNullOrEmpty(obj?.Third))
        {
            await CheckAsync(result, new DataExistsCondition<tiers>(dal), new ThirdPk { Code = obj?.Third }, "Third", $"Tiers {obj?.Third} n'existe pas.");
        }

        Validation.Check(result, IsRequired<string>(), () => obj.Site, "Le site est obligatoire.");
        if (!string.IsNullOrEmpty(obj?.Site))
        {
            await CheckAsync(result, new DataExistsCondition<site>(dal), new SitePk { Code = obj?.Site }, "Site", $"Site {obj?.Site} n'existe pas.");
        }

        Validation.Check(result, IsRequired<string>(), () => obj.Location, "Le lieu est obligatoire.");
        if (!string.IsNullOrEmpty(obj?.Location))
        {
            await CheckAsync(result, new DataExistsCondition<lieu>(dal), new LocationPk { Code = obj?.Location }, "Location", $"Lieu {obj?.Location} n'existe pas.");
        }

        // The message requires a quantity strictly above 0.
        Validation.Check(result, IsGreaterThan(0m), () => obj.Quantity, "La quantité doit être supérieure à 0.");
        Validation.Check(result, IsRequired<DateTime?>(), () => obj.Date, "Le lot est obligatoire.");
    }
}
