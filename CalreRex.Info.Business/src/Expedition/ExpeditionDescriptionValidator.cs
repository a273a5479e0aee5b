/*
 * Validates an ExpeditionDescription asynchronously and adds every problem it finds to the shared
 * ValidationResult instead of stopping at the first one. Simple required-field checks sit
 * alongside existence checks against the data layer, all made through managers obtained from
 * ManagerFactory and the dal passed to the constructor. The recipient is resolved first, either
 * from the Recipient code or from a lookup by RecipientIdentifier, and only then loaded so its
 * flags can be checked. Each filter criterion is checked on its own, so a description with several
 * bad criteria yields one failure per problem.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Model.Expeditions;
using Id.Common.Serialization;
using Id.Common.Validation;
using BriroDor.Base;

namespace CalreRex.Info.Business.Expedition;

internal class ExpeditionDescriptionValidator : AbstractAsyncValidator<ExpeditionDescription>
{
    /// <summary>
    /// Data access handle passed to every manager call in DoValidation, both existence checks and
    /// recipient lookups.
    /// </summary>
    private ILanteNiaDal dal;

    public ExpeditionDescriptionValidator(ILanteNiaDal dal)
    {
        this.dal = dal;
    }

    protected override async Task DoValidation(ExpeditionDescription description, ValidationResult result,
        CancellationToken cancellationToken = default(CancellationToken))
    {
        // A missing centre only reports that it is required; the existence lookup runs only when a
        // code is present, so one centre problem never produces two failures.
        if (string.IsNullOrEmpty(description.Filter.Center))
        {
            result.AddFailure(new ValidationFailure("Centre", description.Filter.Center, "Le centre est obligatoire"));
        }
        else
        {
            var centerManager = ManagerFactory.GetManager<ICenterManager>();

            if (!centerManager.CheckIfExists(dal, new CenterPk { Code = description.Filter.Center }))
            {
                result.AddFailure(new ValidationFailure("Centre", description.Filter.Center, "Le centre n'existe pas"));
            }
        }

        if (!description.OperationDateTime.HasValue)
        {
            result.AddFailure(new ValidationFailure("DateHeureOperation", description.OperationDateTime,
                "Le date/heure d'enlèvement est obligatoire"));
        }

        // The receipt number is required only for type "E" that is not a booking. For example,
        // Type "E" with an empty ReceiptNumber and Booking false fails, while the same values with
        // Booking true pass.
        if ("E".Equals(description.Type) && string.IsNullOrEmpty(description.ReceiptNumber) && !description.Booking)
        {
            result.AddFailure(new ValidationFailure("NumeroAcquit", description.ReceiptNumber,
                "Le numéro d'acquit est obligatoire pour un enlèvement"));
        }

        // The recipient may be given either as a code or as an identifier, so a failure is added
        // only when both are absent.
        if (string.IsNullOrEmpty(description.Recipient) && description.RecipientIdentifier == null)
        {
            result.AddFailure(new ValidationFailure("Destinataire", description.Recipient,
                "Le destinataire est obligatoire"));
        }

        var thirdManager = ManagerFactory.GetManager<IRecipientManager>();
        
        var destin = description.Recipient;

        // Used only when no code was given: the identifier is turned into find options and the
        // matching third codes are fetched. Zero matches and several matches each add a failure.
        if (string.IsNullOrEmpty(description.Recipient) && description.RecipientIdentifier != null)
        {
            var helper = new EntityIdentifierHelper(dal);


            var codes = await thirdManager.GetThirdCodes(dal, helper.CreateFindOptions(description.RecipientIdentifier));
            if (codes == null || codes.Count == 0)
            {
                result.AddFailure(new ValidationFailure("Destinataire", description.RecipientIdentifier.ThirdCode,
                    $"Aucun destinataire pour le code {description.RecipientIdentifier.ThirdCode}"));
            }
            else if (codes != null && codes.Count > 1)
            {
                result.AddFailure(new ValidationFailure("Destinataire", description.RecipientIdentifier.ThirdCode,
                    $"Plusieurs destinataires pour le code {description.RecipientIdentifier.ThirdCode}"));
            }

            // Even when several codes match, the first one is kept, so the flag checks below still
            // run against a concrete recipient.
            if (codes != null && codes.Count > 0)
                destin = codes[0];
        }

        // Loads the recipient by the resolved code, either the given Recipient or the first code
        // found for the identifier.
        ptiersp dest = await thirdManager.GetByCode(dal, new ThirdPk { Code = destin }).GetObjectAsync();

        if (dest == null)
        {
            result.AddFailure(new ValidationFailure("Destinataire", destin, "Le destinataire n'existe pas"));
        }
        else
        {
            // Compares with != true, so any value other than true, including null if the column is
            // nullable, adds a failure.
            if (dest.TIEDST_TI != true)
            {
                result.AddFailure(new ValidationFailure("Destinataire", dest.CODTIE_TI, "Le tiers n'est pas un destinataire"));
            }

            if (dest.DSTMAR_TI != true)
            {
                result.AddFailure(new ValidationFailure("Destinataire", dest.CODTIE_TI, "Le tiers n'est pas un destinataire de marc"));
            }

            // When DSTCAF_TI is "I", a deliverer is needed: a failure is added if Harveseter is
            // empty or HarvesterIdentifier is null, so both must be supplied.
            if (dest.DSTCAF_TI == "I")
            {
                if (string.IsNullOrEmpty(description.Harveseter) || description.HarvesterIdentifier == null)
                {
                    result.AddFailure(new ValidationFailure("Livreur", description.Harveseter,
                        "Le livreur est obligatoire pour un enlèvement de CAF"));
                }
            }
        }

        // Type must be exactly "L" or "E"; the comparison is ordinal and case-sensitive, so "e" is
        // rejected.
        if (!"L".Equals(description.Type) && !"E".Equals(description.Type))
        {
            result.AddFailure(new ValidationFailure("Type", description.Type, "Le type d'expédition est invalide"));
        }

        if (string.IsNullOrEmpty(description.Tank))
        {
            result.AddFailure(new ValidationFailure("CiterneCuve", description.Tank, "La citerne/cuve est obligatoire"));
        }

        // Each criterion is checked separately, and a failure on one criterion does not stop the
        // checks on it or on the others.
        for (int idxCrit = 0; idxCrit < description.Filter.Criteria.Count; idxCrit++)
        {
            if (string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].MarcNumber))
            {
                result.AddFailure(new ValidationFailure("NumeroMarc", description.Filter.Criteria[idxCrit].MarcNumber,
                    "Le numéro de marc est obligatoire"));
            }

            // The marc key combines the filter's Year and Center with the criterion's MarcNumber,
            // so the same number can exist under another year or centre and still fail here.
            if (!await ManagerFactory.GetManager<IMarcManager>().CheckIfExistsAsync(dal, new MarcPk
            {
                Year = description.Filter.Year,
                Center = description.Filter.Center,
                MarcNumber = description.Filter.Criteria[idxCrit].MarcNumber
            }))
            {
                result.AddFailure(new ValidationFailure("NumeroMarc", description.Filter.Criteria[idxCrit].MarcNumber,
                    "Le marc n'existe pas"));
            }

            // FractionType, Ranking and Product are optional; each is looked up only when it is
            // non-empty.
            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].FractionType))
            {
                if (!await ManagerFactory.GetManager<IFractionTypeManager>().CheckIfExistsAsync(dal, new FractionTypePk
                {
                    Code = description.Filter.Criteria[idxCrit].FractionType
                }))
                {
                    result.AddFailure(new ValidationFailure("TypeFractionnement",
                        description.Filter.Criteria[idxCrit].FractionType,
                        "Le type de fractionnement n'existe pas"));
                }
            }

            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].Ranking))
            {
                if (!await ManagerFactory.GetManager<IRankingManager>().CheckIfExistsAsync(dal, new RankingPk
                {
                    Code = description.Filter.Criteria[idxCrit].Ranking
                }))
                {
                    result.AddFailure(new ValidationFailure("Classement",
                        description.Filter.Criteria[idxCrit].Ranking,
                        "Le classement n'existe pas"));
                }
            }

            if (!string.IsNullOrEmpty(description.Filter.Criteria[idxCrit].Product))
            {
                if (!await ManagerFactory.GetManager<IProductManager>().CheckIfExistsAsync(dal, new ProductPk
                {
                    Code = description.Filter.Criteria[idxCrit].Product
                }))
                {
                    result.AddFailure(new ValidationFailure("Produit",
                        description.Filter.Criteria[idxCrit].Product,
                        "Le produit n'existe pas"));
                }
            }
        }
    }
}
