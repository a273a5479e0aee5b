/*
 * Validates the tank end of an input/output movement line. Each message is prefixed with
 * "[Mouvement de ligne]". The tank code and the product must both be given and must exist. For
 * users at the plain user level, the product must also equal the product currently in the tank.
 * When site permissions are active and the user has a restriction with at least one site, the tank
 * must also be authorized for that user.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using static Id.Common.Condition.Conditions;

namespace Id.Cuverie.Info.Business.Movement.InputOutput.Validator;

public class IoMovementLineEndValidator : AbstractAsyncValidator<IoMovementLineEnd>
{
    protected IDalCuverie dal;


    public IoMovementLineEndValidator(IDalCuverie dal)
    {
        this.dal = dal;
    }


    protected override async Task DoValidation(IoMovementLineEnd obj, ValidationResult result, CancellationToken cancellationToken = default)
    {
        var msgFormat = "[Mouvement de ligne] {0}";
        var context = UserHelper.CreateUserContext();

        result.Check(IsRequired<string>(), () => obj.Code, string.Format(msgFormat, "Le code de cuve est obligatoire"));
        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.cuve>(dal.Dal), new TankPk { Code = obj.Code }, "Tank", string.Format(msgFormat, "La cuve n'existe pas."));
        result.Check(IsRequired<string>(), () => obj.Product, string.Format(msgFormat, "Le produit est obligatoire"));
        await result.CheckAsync(new DataExistsCondition<Data.Entities.Model.produit>(dal.Dal), new ProductPk { Code = obj.Product }, "Product", string.Format(msgFormat, "Le produit n'existe pas."));

        // The tank lookup runs only when both codes are present; if no tank is found, the product
        // comparison is skipped.
        if (obj.Code != null && obj.Product != null)
        {
            // Vérifie que si obj.Product n'est pas null, il doit correspondre au champ CODPRO_PR de la cuve sauf pour les administrateurs
            var tankMgr = ManagerFactory.GetManager<ITankManager>();
            var tank = await tankMgr.GetByCode(dal.Dal, new TankPk { Code = obj.Code }).GetObjectAsync();

            // Only UserLevel.User gets this failure, so higher levels may enter a product
            // different from the tank's.
            if (tank != null && tank.CODPRO_PR != obj.Product && context.Level == UserLevel.User)
            {
                result.AddFailure(new Id.Common.Validation.ValidationFailure("Le code produit n'est pas identique au produit actuellement en cuve"));
            }
        }


        var parameters = await ModulesManager.GetInstance(dal.Tenant);

        var authorizedSites = await ParametersHandler.GetInstance(dal.Tenant, Id.Security.Base.LoginValidation.GetCurrentUserCode()).GetAuthorizedSites();

        // All three conditions are needed: with the module off, no restriction, or an empty site
        // list, the tank authorization is not checked.
        if (parameters.Modules.SitesPermissions && authorizedSites.WithRestriction && authorizedSites.AuthorizedSites.Count > 0)
        {
            if (!await ManagerFactory.GetManager<Data.Entities.Manager.Site.ISiteUserManager>().TankAuthorized(dal.Dal, context.User, obj.Code))
            {
                result.AddFailure(new Id.Common.Validation.ValidationFailure("Le cuve n'est pas autorisé pour cet utilisateur"));
            }
        }
    }


}
