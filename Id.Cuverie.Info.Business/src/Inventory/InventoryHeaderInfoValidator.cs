/*
 * Validates an inventory header before it is saved. It checks the required fields, that the site
 * exists and is authorized, that the creator and operator users exist, and that there is at least
 * one detail line. Each check is called in turn and none depends on an earlier one, so several
 * failures can be collected in one result.
 */
using Id.Common.Condition;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Model.Inventory;
using BriroDor.Base;
using BriroDor.Validation;
using Id.Common.Validation;

namespace Id.Cuverie.Info.Business.Inventory;

public class InventoryHeaderInfoValidator : AbstractAsyncValidator<InventoryHeaderInfo>
{
    protected IDalCuverie dal;

    public InventoryHeaderInfoValidator(IDalCuverie dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(InventoryHeaderInfo obj, ValidationResult result,
       CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsRequired<string>(), obj.InventoryNumber, "NumeroInventaire", "Le numéro d'inventaire est obligatoire");
        Check(result, Conditions.IsRequired<string>(), obj.Label, "NomInventaire", "Le nom de l'inventaire est obligatoire");
        Check(result, Conditions.IsRequired<DateTime?>(), obj?.InventoryInstant, "DateHeureInventaire", "Date et heure d'inventaire sont obligatoires");
        Check(result, Conditions.IsRequired<string>(), obj.Site, "CodeSite", "Le site est obligatoire");
        // The site code is wrapped in its primary key so the existence condition can look up the
        // site record.
        await CheckAsync(result, new DataExistsCondition<site>(dal.Dal), new SitePk { Code = obj.Site }, "CodeSite", "Le site n'existe pas");
        await CheckAsync(result, new SiteAuthorizedCondition(dal), obj.Site, "CodeSite", "Le site est interdit");
        Check(result, Conditions.IsRequired<string>(), obj.Creator, "Createur", "Le créateur est obligatoire");
        // Creator and operator are each checked against the user data through the same user key
        // type.
        await CheckAsync(result, new DataExistsCondition<utilis>(dal.Dal), new UserPk { Code = obj.Creator }, "Createur", "Le créateur n'existe pas");
        Check(result, Conditions.IsRequired<string>(), obj.Operator, "Realisateur", "Le réalisateur est obligatoire");
        await CheckAsync(result, new DataExistsCondition<utilis>(dal.Dal), new UserPk { Code = obj.Operator }, "Realisateur", "Le réalisateur n'existe pas");

        // A null list and an empty list produce the same single failure.
        if (obj.InventoryDetails==null || obj.InventoryDetails?.Count == 0)
        {
            result.AddFailure(new ValidationFailure("detailInventaire", obj.InventoryDetails, "L'inventaire doit contenir au moins une ligne de détail"));
        }
    }
}
