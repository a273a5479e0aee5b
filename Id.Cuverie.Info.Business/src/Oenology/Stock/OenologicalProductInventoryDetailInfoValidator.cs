/*
 * Validates one inventory detail line for an oenological product, recording every problem in the
 * supplied result. Each required text field is checked for presence, and each field that names a
 * record is also looked up through the data-access object passed to the constructor. The optional
 * batch is checked only when given. A final query looks for another validated inventory on the
 * same site and location dated after this line, and adds a general failure if one exists.
 */
using Id.Common.Condition;
using Id.Common.Extension;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Third;
using Id.Cuverie.Data.Entities.Manager.User;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.OenologicalProduct;
using BriroDor.Base;
using BriroDor.Validation;

namespace Id.Cuverie.Info.Business.Oenology.Stock;

public class
    OenologicalProductInventoryDetailInfoValidator : AbstractAsyncValidator<OenologicalProductInventoryDetailInfo>
{
    /// <summary>
    /// Shared by every existence condition and by the final query, so all lookups read from the
    /// same data source.
    /// </summary>
    protected ILanteNiaDal dal;

    public OenologicalProductInventoryDetailInfoValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(OenologicalProductInventoryDetailInfo obj, ValidationResult result,
        CancellationToken cancellationToken = default)
    {
        Check(result, Conditions.IsRequired<string>(), obj.InventoryNumber, "NumeroInventaire",
            "Le numéro d'inventaire est obligatoire");
        // The header key holds only the inventory number, so this checks that the parent inventory
        // exists.
        await CheckAsync(result, new DataExistsCondition<invstkpe>(dal), new OenologicalProductInventoryHeaderPk
        {
            InventoryNumber = obj.InventoryNumber
        }, "NumeroInventaire", "Le numéro d'inventaire n'existe pas");
        Check(result, Conditions.IsRequired<string>(), obj.LineNumber, "NumeroLigneInventaire",
            "Le numéro de ligne inventaire est obligatoire");
        Check(result, Conditions.IsRequired<string>(), obj.Site, "CodeSite", "Le site est obligatoire");
        await CheckAsync(result, new DataExistsCondition<site>(dal), new SitePk
        {
            Code = obj.Site
        }, "CodeSite", "Le site n'existe pas");
        Check(result, Conditions.IsRequired<string>(), obj.Location, "CodeLieu", "Le lieu est obligatoire");
        await CheckAsync(result, new DataExistsCondition<lieu>(dal), new LocationPk
        {
            Code = obj.Location
        }, "CodeLieu", "Le lieu n'existe pas");
        Check(result, Conditions.IsRequired<string>(), obj.Product, "CodeProduit", "Le produit est obligatoire");
        await CheckAsync(result, new DataExistsCondition<produit>(dal), new ProductPk
        {
            Code = obj.Product!
        }, "CodeProduit", "Le produit n'existe pas");
        Check(result, Conditions.IsRequired<string>(), obj.Vendor, "CodeTiers", "Le tiers est obligatoire");
        await CheckAsync(result, new DataExistsCondition<tiers>(dal), new ThirdPk
        {
            Code = obj.Vendor!
        }, "CodeTiers", "Le tiers n'existe pas");
        // The batch key combines product, batch number and vendor, so a batch is found only when
        // all three values match one record.
        if (obj.BatchNumber != null)
        {
            await CheckAsync(result, new DataExistsCondition<prolot>(dal),
                new OenologicalProductPk
                {
                    Product = obj.Product!,
                    BatchNumber = obj.BatchNumber!,
                    Vendor = obj.Vendor!
                }, "Lot", "Le lot n'existe pas");
        }

        Check(result, Conditions.IsRequired<string>(), obj.Unit, "Unite", "L'unité est obligatoire");
        // Unlike the other lookups, this condition is also given a delegate that supplies the unit
        // manager from ManagerFactory.
        await CheckAsync(result,
            new DataExistsCondition<tabled>(dal,
                () => ManagerFactory.GetManager<IUnitManager>()), new UnitPk
            {
                Code = obj.Unit
            }, "Unite", "L'unité n'existe pas");
        Check(result, Conditions.IsRequired<DateTime>(), obj.InventoryDate, "DateInventaire",
            "Date et heure sont obligatoires");
        Check(result, Conditions.IsRequired<string>(), obj.User, "Utilisateur", "L'utilisateur est obligatoire");
        await CheckAsync(result, new DataExistsCondition<utilis>(dal), new UserPk
        {
            Code = obj.User!
        }, "Utilisateur", "L'utilisateur n'existe pas");
        
        var query = new FindOptions();
        // Each criterion takes a single value here, so the query covers exactly this line's site
        // and location.
        query.AddCriterion(Criteria.In(InvstkpoFields.CODSIT_SE, obj.Site));
        query.AddCriterion(Criteria.In(InvstkpoFields.CODLIE_LI, obj.Location));
        var dateStr = MappingTools.ToDateString(obj.InventoryDate);
        var hourStr = MappingTools.ToTimeString(obj.InventoryDate);
        // A record counts as later when its date string is greater, or when the dates are equal
        // and its time string is greater. For a line dated one day at 10:00, a record that same
        // day at 11:00 matches, but one at 10:00 does not. This works only if the formatted date
        // and time strings sort in chronological order.
        query.AddCriterion(Criteria.Or(
            Criteria.Greater(InvstkpoFields.DATINV_IV, dateStr),
                Criteria.And(Criteria.Equals(InvstkpoFields.DATINV_IV, dateStr),
                    Criteria.Greater(InvstkpoFields.HEUINV_IV, hourStr))));
        query.AddCriterion(Criteria.Equals(InvstkpoFields.VALIDE_IV, MappingTools.BoolToString(true)));
        // Excluding this line's own inventory number keeps its own header from matching itself.
        query.AddCriterion(Criteria.Different(InvstkpoFields.NUMINV_PE, obj.InventoryNumber));
        if (ManagerFactory.GetManager<IOenologicalProductInventoryManager>()
            .CheckIfExists(dal, query))
            result.AddFailure(new ValidationFailure("Il existe déjà un inventaire validé pour certains sites/lieux"));
    }
}
