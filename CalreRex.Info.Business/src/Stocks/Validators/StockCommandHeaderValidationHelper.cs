/*
 * Checks the header of a stock command against a shared ValidationContext and records every
 * problem as a failure in the given ValidationResult instead of throwing. Validate runs the label,
 * company and model checks first, and goes on to the billing and delivery checks only if the
 * result is still valid, because those later checks read context.Model.Model without testing it
 * for null. CheckModel uses the model type's stock function code to decide which deposit centres
 * and thirds are required or forbidden, and then checks the dates. Every database lookup casts the
 * injected IDalApports to IDalWrapper to reach its Dal or Tenant, so any other implementation
 * fails with a cast exception.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Manager.Stocks;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Entities;
using Id.Common.Condition;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.Stocks.Validators;

/// <summary>
/// Validation des validateurs de commandes de stock
/// </summary>
internal class StockCommandHeaderValidationHelper(IDalApports dal,
    ValidationContext context)
{
    #region Validation des validateurs de commandes de stock

    /// <summary>
    /// Failures accumulate in result and nothing stops early until the IsValid test. A missing
    /// label alone is enough to skip the billing and delivery checks, even when the company and
    /// model are correct.
    /// </summary>
    internal async Task Validate(ValidationResult result)
    {
        Id.Common.Validation.Validation.Check(result, Conditions.IsRequired<string>(), () => context.Command.Label, "Le libellé est obligatoire");

        await CheckCompany(context, result);
        await CheckModel(context, result);
        if (!result.IsValid)
        {
            return;
        }

        await CheckBillingInformations(context, result);
        await CheckDeliveryInformations(context, result);
    }

    /// <summary>
    /// A null company ends the check at once. A non-management company and a changed company are
    /// tested separately, so both can be reported together. The change test runs only when a
    /// previous header exists, which means it applies on update and not on creation.
    /// </summary>
    private async Task CheckCompany(ValidationContext context, ValidationResult result)
    {
        if (context.Company == null)
        {
            result.AddFailure(new ValidationFailure("La société est obligatoire"));
            return;
        }

        if (context.Company.SOCGES_SO == false)
        {
            result.AddFailure(new ValidationFailure("La société n'est pas une société de gestion"));
        }

        // pas d'erreurs du moment que la société de l'entête n'a pas changé
        if (context.Previous != null && context.Command.Company != context.Previous.Company)
        {
            result.AddFailure(new ValidationFailure("La société ne peut pas être modifiée"));
        }
    }

    /// <summary>
    /// If the model is missing or its type is rejected, this returns before any centre, third or
    /// date check. The rest of this method is therefore reached only with a known, authorized
    /// function code.
    /// </summary>
    private async Task CheckModel(ValidationContext context, ValidationResult result)
    {
        if (context.Model == null)
        {
            result.AddFailure(new ValidationFailure("Le modèle est obligatoire"));
            return;
        }

        string function = context.Model.ModelType.FCTSTK_TM;
        // CFA is accepted only when the company's QTESTK_SO flag is set. For example, with that
        // flag false, a model whose function is CFA fails with "Le modèle de stock est invalide".
        string[] authorizedFunctions = context.CompanyStockParams.QTESTK_SO
            ? ["CDR", "CDV", "CDA", "CAI", "CVI", "CFA", "CFD"]
            : ["CDR", "CDV", "CDA", "CAI", "CVI", "CFD"];

        // The model type must belong to group CDE as well as carry an authorized function code.
        if (context.Model.ModelType.TYPGRP_TM != "CDE" || !authorizedFunctions.Contains(function))
        {
            result.AddFailure(new ValidationFailure("Le modèle de stock est invalide"));
            return;
        }

        // A physical centre is required for CDR, CDV, CDA and CFA, and the centre found must have
        // CENSTK_CN or CENDPH_CN set. For CAI, CVI and CFD the field must stay empty.
        if (function.IsOneOf("CDR", "CDV", "CDA", "CFA"))
        {
            ICenterManager manager = ManagerFactory.GetManager<ICenterManager>();
            ILanteNiaDal deliveryDal = ((IDalWrapper)dal).Dal;
            pcentre? delivery = await manager
                .GetByCode(deliveryDal, new CenterPk { Code = context.Command.PhysicalDeposit })
                .ReadOnly().GetObjectAsync();

            if (delivery == null)
            {
                result.AddFailure(new ValidationFailure("Le centre physique est obligatoire"));
            }
            else if (delivery.CENSTK_CN == false && delivery.CENDPH_CN == false)
            {
                result.AddFailure(new ValidationFailure("Le centre physique est invalide"));
            }
        }
        else if (string.IsNullOrEmpty(context.Command.PhysicalDeposit) == false)
        {
            result.AddFailure(new ValidationFailure("Le centre physique ne peut pas être mis pour ce type de commande"));
        }

        // A duty centre is required for every authorized function except CFA, and it must have
        // CENDDT_CN set. A CFA command that carries a duty deposit is rejected.
        if (function.IsOneOf("CDR", "CDV", "CDA", "CAI", "CVI", "CFD"))
        {
            ICenterManager manager = ManagerFactory.GetManager<ICenterManager>();
            ILanteNiaDal deliveryDal = ((IDalWrapper)dal).Dal;
            pcentre? duty = await manager
                .GetByCode(deliveryDal, new CenterPk { Code = context.Command.DutyDeposit })
                .ReadOnly().GetObjectAsync();

            if (duty == null)
            {
                result.AddFailure(new ValidationFailure("Le centre de droit est obligatoire"));
            }
            else if (duty.CENDDT_CN == false)
            {
                result.AddFailure(new ValidationFailure("Le centre de droit est invalide"));
            }
        }
        else if (string.IsNullOrEmpty(context.Command.DutyDeposit) == false)
        {
            result.AddFailure(new ValidationFailure("Le centre de droit ne peut pas être mis pour ce type de commande"));
        }

        // This covers the same six functions as the duty centre, but validates the order third
        // already loaded into context.Third rather than looking it up here. For CFA, any order
        // third code is rejected.
        if (function.IsOneOf("CAI", "CVI", "CDR", "CDA", "CDV", "CFD"))
        {
            await CheckThird(context.Third, context, result, "tiers de commande");
        }
        else if (string.IsNullOrEmpty(context.Command.Third) == false)
        {
            result.AddFailure(new ValidationFailure("Le tiers de commande ne doit pas être spécifié pour ce type de commande"));
        }

        // Because && binds tighter than ||, the annex third is required for CAI and CVI in all
        // cases, but for CDA and CDV only when the model is billable. For example, a CDR command
        // with an annex third fails.
        if (function.IsOneOf("CAI", "CVI")
            || function.IsOneOf("CDA", "CDV") && context.Model.Model.FACTUR_MS)
        {
            // The annex third is read by code through the third manager, and a null result is
            // reported by CheckThird as missing.
            IThirdManager manager = ManagerFactory.GetManager<IThirdManager>();
            ILanteNiaDal deliveryDal = ((IDalWrapper)dal).Dal;
            ptiersp? third = await manager
                .GetByCode(deliveryDal, new ThirdPk { Code = context.Command.AnnexThird })
                .ReadOnly().GetObjectAsync();

            await CheckThird(third, context, result, "tiers annexe");
        }
        else if (string.IsNullOrEmpty(context.Command.AnnexThird) == false)
        {
            result.AddFailure(new ValidationFailure("Le tiers annexe ne doit pas être spécifié pour ce type de commande"));
        }

        // The dates are only checked when the model type passed the checks above, because the
        // earlier returns skip this call.
        CheckDates(context, result);
    }

    /// <summary>
    /// The text argument names the role being checked, and it is inserted into each message. A null
    /// third stops the check. Otherwise, company authorization and the delivery flag are tested
    /// independently, so both failures can appear.
    /// </summary>
    private async Task CheckThird(ptiersp? third, ValidationContext context, ValidationResult result, string text)
    {
        if (third == null)
        {
            result.AddFailure(new ValidationFailure($"Le {text} est obligatoire"));
            return;
        }

        ThirdCompanyHelper helper = new ThirdCompanyHelper(dal);
        if (await helper.IsThirdAuthorizedOnCompany(third.CODTIE_TI, context.Command.Company, CompanyTypeFilter.ManagementCompany) == false)
        {
            result.AddFailure(new ValidationFailure($"Le {text} {third.CODTIE_TI} n'est pas autorisé pour la société de gestion {context.Command.Company}"));
        }

        if (third.TIELIV_TI == false)
        {
            result.AddFailure(new ValidationFailure($"Le {text} {third.CODTIE_TI} n'est pas un livreur"));
        }
    }

    /// <summary>
    /// Both dates must be on or after the company's stock start date, and the movement date must
    /// not precede the command date. A movement date earlier than both the start date and the
    /// command date therefore produces two failures.
    /// </summary>
    private void CheckDates(ValidationContext context, ValidationResult result)
    {
        DateOnly startDate = context.CompanyStockParams.DEBSTK_SO;
        Id.Common.Validation.Validation.Check(result, Conditions.IsGreaterOrEqualTo(startDate), () => context.Command.CommandDate, "La date de la commande doit être supérieure ou égale à la date de début de stock de la société");
        Id.Common.Validation.Validation.Check(result, Conditions.IsGreaterOrEqualTo(startDate), () => context.Command.MovementDate, "La date des mouvements doit être supérieure ou égale à la date de début de stock de la société");
        Id.Common.Validation.Validation.Check(result, Conditions.IsGreaterOrEqualTo(context.Command.CommandDate), () => context.Command.MovementDate, "La date des mouvements doit être supérieure ou égale à la date de commande");
    }

    /// <summary>
    /// Billing information is only allowed when the tenant has module FAC or FSK. When it is
    /// allowed, the model's FACTUR_MS flag decides whether the information is forbidden or
    /// mandatory.
    /// </summary>
    private async Task CheckBillingInformations(ValidationContext context, ValidationResult result)
    {
        ModulesManager modules = await ModulesManager.GetInstance(((IDalWrapper)dal).Tenant);
        if (context.Command.BillInformations != null
            && !modules.HasModule("FAC")
            && !modules.HasModule("FSK"))
        {
            result.AddFailure(new ValidationFailure("Il ne peut pas y avoir d'informations de facturation sans le module facturation"));
            return;
        }

        if (!context.Model.Model.FACTUR_MS)
        {
            if (context.Command.BillInformations != null)
            {
                result.AddFailure(new ValidationFailure("Le modèle n'est pas facturable, il ne peut pas y avoir d'informations de facturation"));
            }

            return;
        }

        // Past the previous return only billable models remain, so the only thing left to catch
        // here is missing billing information.
        if (context.Model.Model.FACTUR_MS
            && context.Command.BillInformations == null)
        {
            result.AddFailure(new ValidationFailure("Les informations de facturation sont obligatoires"));
            return;
        }

        ICompanyManager manager = ManagerFactory.GetManager<ICompanyManager>();
        ILanteNiaDal deliveryDal = ((IDalWrapper)dal).Dal;
        // The billing company is looked up by its code. Once it is found, the remaining checks
        // still run even if it is not flagged SOCPAI_SO.
        psociet? billingCompany = await manager
            .GetByCode(deliveryDal, new CompanyPk { Code = context.Command.BillInformations.BillingCompany })
            .ReadOnly().GetObjectAsync();

        if (billingCompany == null)
        {
            result.AddFailure(new ValidationFailure("La société de facturation est obligatoire"));
            return;
        }
        
        if (billingCompany.SOCPAI_SO == false)
        {
            result.AddFailure(new ValidationFailure("La société de facturation est invalide"));
        }

        Id.Common.Validation.Validation.Check(result, Conditions.IsInEnum<ShortThirdType>(),
            () => context.Command.BillInformations.ThirdType,"Le type de tiers est obligatoire");
        Id.Common.Validation.Validation.Check(result, Conditions.IsRequired<string>(),
            () => context.Command.BillInformations.BillingYear,"L'année de facturation est obligatoire");
        
        // The timeline must exist under the composite key formed by its code and the billing year.
        await Id.Common.Validation.Validation.CheckAsync(result,
            new DataExistsCondition<pechent>(((IDalWrapper)dal).Dal),
            new TimelineHeaderPk { Code = context.Command.BillInformations.Timeline, Year = context.Command.BillInformations.BillingYear },
            "Echeance", "L'échéance est obligatoire");

        // The third-type role check runs only when an order third is loaded. For any enum value
        // not listed in the switch, no role is checked.
        if (context.Third != null)
        switch (context.Command.BillInformations.ThirdType)
        {
            case ShortThirdType.Harvester:
                if (context.Third.TIELIV_TI == false) result.AddFailure(new ValidationFailure("Le tiers de commande n'est pas 'livreur'"));
                break;
            case ShortThirdType.Press:
                if (context.Third.TIEPRE_TI == false) result.AddFailure(new ValidationFailure("Le tiers de commande n'est pas 'pressoir'"));
                break;
            case ShortThirdType.Recipient:
                if (context.Third.TIEDST_TI == false) result.AddFailure(new ValidationFailure("Le tiers de commande n'est pas 'destinataire'"));
                break;
            case ShortThirdType.Broker:
                if (context.Third.TIECOU_TI == false) result.AddFailure(new ValidationFailure("Le tiers de commande n'est pas 'courtier'"));
                break;
        }

        // For CDA and CDV commands that have an annex third, the annex third is compared with the
        // company's TIESTK_SO own-stock third. In every other case, the order third is compared
        // instead. For example, a CDV command with an empty annex third is judged on its order
        // third.
        if (context.Model.ModelType.FCTSTK_TM.IsOneOf("CDA", "CDV")
            && string.IsNullOrEmpty(context.Command.AnnexThird) == false)
        {
            if (string.Equals(context.Command.AnnexThird, context.CompanyStockParams.TIESTK_SO))
            {
                result.AddFailure(new ValidationFailure($"Vous ne pouvez pas utiliser un modèle facturable pour le livreur 'stock propre'"));
            }
        }
        else
        {
            if (string.Equals(context.Command.Third, context.CompanyStockParams.TIESTK_SO))
            {
                result.AddFailure(new ValidationFailure($"Vous ne pouvez pas utiliser un modèle facturable pour le livreur 'stock propre'"));
            }
        }
    }

    /// <summary>
    /// The model's RGIACT_MS flag decides whether delivery information is forbidden or mandatory.
    /// After that, each of the RGIVEH_MS, RGIDSA_MS and RGITRS_MS flags makes its own field
    /// required on its own.
    /// </summary>
    private async Task CheckDeliveryInformations(ValidationContext context, ValidationResult result)
    {
        if (context.Model.Model.RGIACT_MS == false)
        {
            if (context.Command.DeliveryInformations != null)
            {
                result.AddFailure(new ValidationFailure("Il ne peut pas y avoir d'informations régie pour ce modèle"));
            }
            return;
        }

        if (context.Command.DeliveryInformations == null)
        {
            result.AddFailure(new ValidationFailure("Les informations régie sont obligatoires"));
            return;
        }

        if (context.Model.Model.RGIVEH_MS)
        {
            Id.Common.Validation.Validation.Check(result, Conditions.IsRequired<string>(), () => context.Command.DeliveryInformations.Vehicle, "Le véhicule est obligatoire");
        }

        if (context.Model.Model.RGIDSA_MS)
        {
            Id.Common.Validation.Validation.Check(result, Conditions.IsRequired<string>(), () => context.Command.DeliveryInformations.CustomsDocumentNumber, "Le numéro de DSA est obligatoire");
        }

        if (context.Model.Model.RGITRS_MS)
        {
            Id.Common.Validation.Validation.Check(result, Conditions.IsRequired<string>(), () => context.Command.DeliveryInformations.Carrier, "Le transporteur est obligatoire");
            // Besides being required, the carrier code must match an existing carrier record.
            await Id.Common.Validation.Validation.CheckAsync(result,
                new DataExistsCondition<ptransp>(((IDalWrapper)dal).Dal),
                new CarrierPk { Code = context.Command.DeliveryInformations.Carrier },
                "Transporteur", "Le transporteur n'existe pas");
        }
    }
    #endregion
}
