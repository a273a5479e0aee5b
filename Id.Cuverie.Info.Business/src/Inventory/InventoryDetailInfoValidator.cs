/*
 * Checks an inventory detail field by field and adds a message under each field's key to the
 * ValidationResult when a rule fails. Every rule reads the object through a null-conditional
 * access, so a null object still passes through all the checks.
 */
#nullable enable

namespace Id.Cuverie.Info.Business.Inventory
{
    using Id.Cuverie.Data.Entities.Manager.Product;
    using Id.Cuverie.Data.Entities.Manager.Site;
    using Id.Cuverie.Data.Entities.Manager.Tank;
    using Id.Cuverie.Data.Entities.Model;
    using Id.Common.Condition;
    using Id.Common.Validation;
    using BriroDor.Base;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Id.Cuverie.Data.Entities.Manager.Inventory;
    using Id.Cuverie.Model.Inventory;
    using Id.Cuverie.Info.Business.Inventory;
    using BriroDor.Validation;

    public class InventoryDetailInfoValidator : AbstractAsyncValidator<InventoryDetailInfo>
    {
        protected ILanteNiaDal dal;
        public InventoryDetailInfoValidator(ILanteNiaDal dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Inventory number, location and tank must each be given and must also match an existing
        /// inventory header, location or tank. Line number, observations and the real date and time
        /// are only required and are not looked up.
        /// </summary>
        protected override async Task DoValidation(InventoryDetailInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
        {
            base.Check(result, Conditions.IsRequired<string>(), obj?.InventoryNumber, "NumeroInventaire", "Le numéro d'inventaire est obligatoire");
            await base.CheckAsync(result, new DataExistsCondition<invcuve>(dal), new InventoryHeaderPk {Number = obj?.InventoryNumber}, "NumeroInventaire", "Le numéro d'inventaire n'existe pas");

            base.Check(result, Conditions.IsRequired<string>(), obj?.LineNumber, "NumeroLigneInventaire", "Le numéro de ligne inventaire est obligatoire");
            base.Check(result, Conditions.IsRequired<string>(), obj?.Observations, "Observations", "L'observation est obligatoire");

            base.Check(result, Conditions.IsRequired<string>(), obj?.Location, "CodeLieu", "Le lieu est obligatoire");
            await base.CheckAsync(result, new DataExistsCondition<lieu>(dal), new LocationPk { Code = obj?.Location }, "CodeLieu", "Le lieu n'existe pas");

            base.Check(result, Conditions.IsRequired<string>(), obj?.Tank, "CodeCuve", "La cuve est obligatoire");
            await base.CheckAsync(result, new DataExistsCondition<cuve>(dal), new TankPk { Code = obj?.Tank }, "CodeCuve", "La cuve n'existe pas");

            // The product is optional: only a non-empty code is checked, and it must exist in the
            // product table.
            if (!string.IsNullOrEmpty(obj?.Product))
            {
                await base.CheckAsync(result, new DataExistsCondition<produit>(dal), new ProductPk { Code = obj.Product }, "CodeProduit", "Le produit n'existe pas");
            }

            // Required as a nullable DateTime, so an absent value is reported under
            // DateHeureReelle.
            base.Check(result, Conditions.IsRequired<DateTime?>(), obj?.RealInstant, "DateHeureReelle", "Date et heure sont obligatoires");
        }
    }
}
