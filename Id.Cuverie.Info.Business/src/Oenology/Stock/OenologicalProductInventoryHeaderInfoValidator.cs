/*
 * Validates an inventory header: it checks the required fields, checks that the inventory number
 * and both user codes exist through the injected data layer, warns about the inventory instant
 * relative to the current clock, and fails when there are no detail lines. Every finding is added
 * to the supplied ValidationResult, so several failures can be reported together. The
 * previousObject passed to the constructor decides whether the inventory number must already
 * exist.
 */
using Id.Common.Validation;
using Id.Common.Condition;
using BriroDor.Base;
using Id.Cuverie.Model.OenologicalProduct;
using BriroDor.Validation;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Manager.User;

namespace Id.Cuverie.Info.Business.Oenology.Stock
{
    public class OenologicalProductInventoryHeaderInfoValidator : AbstractAsyncValidator<OenologicalProductInventoryHeaderInfo>
    {
        protected ILanteNiaDal dal;
        /// <summary>
        /// When non-null, the header counts as an edit of a stored record, so its inventory number
        /// must be found in the invstkpe data.
        /// </summary>
        private OenologicalProductInventoryHeaderInfo? previousObject;

        public OenologicalProductInventoryHeaderInfoValidator(ILanteNiaDal dal, OenologicalProductInventoryHeaderInfo? previousObject)
        {
            this.dal = dal;
            this.previousObject = previousObject;
        }

        protected override async Task DoValidation(OenologicalProductInventoryHeaderInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            Check(result, Conditions.IsRequired<string>(), obj.InventoryNumber, "NumeroInventaire", "Le numéro d'inventaire est obligatoire");
            // The lookup is skipped for a null or empty number, which the required check above
            // already reports.
            if (!string.IsNullOrEmpty(obj.InventoryNumber))
            {
                if (previousObject != null)
                {
                    // The key is built from the inventory number alone, so existence is tested by
                    // that number only.
                    await CheckAsync(result, new DataExistsCondition<invstkpe>(this.dal), new OenologicalProductInventoryHeaderPk()
                    {
                        InventoryNumber = obj.InventoryNumber
                    }, "NumeroInventaire", "Le numéro d'inventaire n'existe pas");
                }
            }
            Check(result, Conditions.IsRequired<string>(), obj.Label, "NomInventaire","Le nom de l'inventaire est obligatoire");
            Check(result, Conditions.IsRequired<DateTime>(), obj.InventoryInstant, "DateHeureInventaire", "Date et heure d'inventaire sont obligatoires");
            // The two comparisons each read DateTime.Now on their own and add their failures at
            // Warning level.
            if (obj.InventoryInstant > DateTime.Now)
            {
                result.AddFailure(new ValidationFailure(
                    nameof(obj.InventoryInstant),
                    obj.InventoryInstant,
                    "La date de l'inventaire " + obj.InventoryInstant.ToString() + " est supérieure à la date du jour ",
                    FailureLevel.Warning
                ));
            }
            if (obj.InventoryInstant < DateTime.Now)
            {
                result.AddFailure(new ValidationFailure(
                    nameof(obj.InventoryInstant),
                    obj.InventoryInstant,
                    "La date de l'inventaire " + obj.InventoryInstant.ToString() + " est inférieure à la date du jour ",
                    FailureLevel.Warning
                ));
            }

            Check(result, Conditions.IsRequired<string>(), obj.Creator, "Createur", "Le créateur de l'inventaire est obligatoire");
            // This existence lookup runs whatever the outcome of the required check on Creator
            // above.
            await CheckAsync(result, new DataExistsCondition<utilis>(this.dal), new UserPk()
            {
                Code = obj.Creator
            }, "Createur", "Le créateur n'existe pas");

            Check(result, Conditions.IsRequired<string>(), obj.Operator, "Realisateur", "Le réalisateur de l'inventaire est obligatoire");
            await CheckAsync(result, new DataExistsCondition<utilis>(this.dal), new UserPk()
            {
                Code = obj.Operator
            }, "Realisateur", "Le réalisateur n'existe pas");
            // A null list and an empty list give the same failure, filed under the
            // "DetailInventaire" key.
            if (obj.InventoryDetails == null || obj.InventoryDetails?.Count == 0)
            {
                result.AddFailure(new ValidationFailure(
                    "DetailInventaire",
                    obj.InventoryDetails,
                    "L'inventaire doit contenir au moins une ligne de détail"
                ));
            }
        }
    }
}
