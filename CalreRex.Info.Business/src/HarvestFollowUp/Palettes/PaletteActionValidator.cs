/*
 * Validates one action on a palette before it is accepted, adding each failure it finds to the
 * shared ValidationResult. DoValidation runs four stages in a fixed order, and none of them stops
 * the later ones. First it checks the common fields and that referenced codes exist. Next it reads
 * the palette's last recorded action and sends the action to a per-type check that compares it
 * with that last action and the user's workflow profile. It then blocks most actions on a weighed
 * palette that still has net weight, and finally rejects actions on a harvest day and team that
 * are locked.
 */
using System.Linq;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes;

/// <summary>
/// Validator d'une action sur une palette
/// </summary>
internal class PaletteActionValidator : AbstractAsyncValidator<PaletteActionInfo>
{
    /// <summary>
    /// Defaults to true in the constructor. When false, the per-type checks skip the rules that tie
    /// this action to the previous one (allowed previous types, departure center matching), but the
    /// other field checks still run.
    /// </summary>
    public bool CheckLastAction { get; set; }

    /// <summary>
    /// Supplied by the caller before validation. CheckLocks and ValidateCancelSendingAction read it
    /// without a null test, while CheckActionOnWeightedPalette skips its check when it is null.
    /// </summary>
    public PaletteInfo Palette { get; set; }

    private IDalApports dal;

    /// <summary>
    /// Every database lookup in this validator goes through dal.Dal. CheckLastAction starts
    /// enabled, so the full chain of previous-action rules applies unless the caller turns it off.
    /// </summary>
    public PaletteActionValidator(IDalApports dal)
    {
        this.dal = dal;
        this.CheckLastAction = true;
    }

    /// <summary>
    /// The stages run one after another on the same result. An action with several problems
    /// therefore gets all of them reported, for example a missing vehicle plus a locked day.
    /// </summary>
    protected override async Task DoValidation(PaletteActionInfo obj, ValidationResult result,
        CancellationToken cancellationToken = default)
    {
        await this.ValidateCommonData(obj, result);
        await this.ValidateActionType(obj, result);
        await this.CheckActionOnWeightedPalette(obj, result);
        await this.CheckLocks(obj, result);
    }


    private async Task ValidateCommonData(PaletteActionInfo obj, ValidationResult result)
    {
        // Check Palette Identifier
        Check(result, Conditions.IsRequired<string>(), obj.PaletteIdentifier, "IdentifiantPalette",
            "La palette n'est pas identifiée");
        // Runs even when the identifier is empty, so a missing identifier can produce both the
        // required and the existence failure.
        await result.CheckAsync(new DataExistsCondition<pmcupal>(dal.Dal),
            new PalettePk { Identifier = obj.PaletteIdentifier },
            "IdentifiantPalette", "La palette n'existe pas");
        Check(result, Conditions.IsRequired<string>(), obj.ActionType, "TypeAction",
            "Le type d'action n'est pas spécifié");
        Check(result, Conditions.IsRequired<string>(), obj.User, "Utilisateur",
            "L'utilisateur doit être spécifié");
        Check(result, Conditions.IsRequired<DateTime?>(), obj.Timestamp, "Horodatage",
            "L'horodatage doit être spécifié");

        // Optional reference codes are checked for existence only when given; an empty value is
        // accepted here, and the per-type checks decide whether it is required.
        if (!string.IsNullOrEmpty(obj.Vehicle))
            await result.CheckAsync(new DataExistsCondition<pvehicu>(dal.Dal),
                new VehiclePk { Code = obj.Vehicle },
                "Vehicule", "Le véhicule n'existe pas");
        if (!string.IsNullOrEmpty(obj.Product))
            await result.CheckAsync(new DataExistsCondition<pprorec>(dal.Dal),
                new ProductPk { Code = obj.Product },
                "Produit", "Le produit n'existe pas");
        if (!string.IsNullOrEmpty(obj.GrapeVariety))
            await result.CheckAsync(new DataExistsCondition<pcepage>(dal.Dal),
                new GrapeVarietyPk { Code = obj.GrapeVariety },
                "Cepage", "Le cépage n'existe pas");
        if (!string.IsNullOrEmpty(obj.Town))
            await result.CheckAsync(new DataExistsCondition<pcommun>(dal.Dal),
                new TownPk { Code = obj.Town },
                "Commune", "La commune n'existe pas");
        if (!string.IsNullOrEmpty(obj.QualityNote))
            await result.CheckAsync(new DataExistsCondition<pntqual>(dal.Dal),
                new QualityNotationPk { Code = obj.QualityNote },
                "NoteQualite", "La note qualité n'existe pas");
    }

    /// <summary>
    /// The last action is read once, and the same ProfileHelper is passed to the per-type checks
    /// that depend on the user's workflow profile. Each case adds failures to the same result.
    /// </summary>
    private async Task ValidateActionType(PaletteActionInfo obj, ValidationResult result)
    {
        // Get last action
        var last = await this.GetLastAction(obj.PaletteIdentifier);

        var profileHelper = new ProfileHelper(this.dal.Dal, UserHelper.CreateUserContext());

        switch (obj.ActionType)
        {
            case PaletteActionInfo.ActionTypeCreation:
                this.ValidateCreationAction(obj, result, last);
                break;

            case PaletteActionInfo.ActionTypePreparation:
                await this.ValidatePreparationAction(obj, result, last, profileHelper);
                break;

            case PaletteActionInfo.ActionTypeSendToDeposit:
                await this.ValidateSendToDepositAction(obj, result, last, profileHelper);
                break;

            case PaletteActionInfo.ActionTypeReceptionOnDeposit:
                await this.ValidateReceptionOnDepositAction(obj, result, last);
                break;

            case PaletteActionInfo.ActionTypeSendToCenter:
                await this.ValidateSendToCenterAction(obj, result, last, profileHelper);
                break;

            case PaletteActionInfo.ActionTypeReceptionOnCenter:
                await this.ValidateReceptionOnCenterAction(obj, result, last);
                break;

            case PaletteActionInfo.ActionTypeDirectSending:
                await this.ValidateOffloadAction(obj, result);
                break;

            case PaletteActionInfo.ActionTypeUnloading:
                await this.ValidateUnloadingAction(obj, result, last);
                break;

            case PaletteActionInfo.ActionTypeWeighing:
                await this.ValidateWeighingAction(obj, result, last);
                break;
            case PaletteActionInfo.ActionTypeCancelSending:
                await this.ValidateCancelSendingAction(obj, result, last);
                break;

            // Production actions have no type-specific rules; only the common, weighed-palette and
            // lock checks apply.
            case PaletteActionInfo.ActionTypeProduction:
                break;

            // Any type not listed above is reported as unknown against the TypeAction field.
            default:
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"Type d'action inconnu"));
                break;
        }
    }

    /// <summary>
    /// Creation is accepted only when GetLastAction found no earlier action for the palette.
    /// </summary>
    private void ValidateCreationAction(PaletteActionInfo obj, ValidationResult result, pmcuact last)
    {
        if (last != null)
        {
            result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                $"Une action de création ne peut être que la 1ere"));
        }
    }

    /// <summary>
    /// A Vignes profile whose previous action is Creation is exempt from the departure-center
    /// chain. A departure center is compared with the previous action's arrival center only when it
    /// is given and CheckLastAction is on.
    /// </summary>
    private async Task ValidatePreparationAction(PaletteActionInfo obj, ValidationResult result, pmcuact last,
        ProfileHelper profileHelper)
    {
        bool checkLast = true;
        if (await profileHelper.IsProfile(WorkflowStep.Vignes))
        {
            if (last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeCreation))
            {
                checkLast = false;
            }
        }

        if (CheckLastAction && checkLast && !string.IsNullOrEmpty(obj.DepartureCenter))
        {
            // Check departure center
            Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.DepartureCenter, "CentreDepart",
                "Le centre de départ doit être le centre d'arrivée de l'action précédente");
        }

        // The arrival center is optional for a preparation and is only checked for existence.
        if (!string.IsNullOrEmpty(obj.ArrivalCenter))
        {
            // Check arrival center
            await result.CheckAsync(new DataExistsCondition<pcentre>(dal.Dal),
                new CenterPk { Code = obj.ArrivalCenter },
                "CentreArrivee", "Le centre n'existe pas");
        }
    }

    /// <summary>
    /// Departure rules match the preparation check. The vehicle is required unless the user has the
    /// Vignes profile and the previous action is Creation. The arrival center is then required and
    /// must be flagged as a deposit (CENDEP_CN true).
    /// </summary>
    private async Task ValidateSendToDepositAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last, ProfileHelper profileHelper)
    {
        bool checkLast = true;
        if (await profileHelper.IsProfile(WorkflowStep.Vignes))
        {
            if (last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeCreation))
            {
                checkLast = false;
            }
        }

        if (CheckLastAction && checkLast && !string.IsNullOrEmpty(obj.DepartureCenter))
        {
            // Check departure center
            Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.DepartureCenter, "CentreDepart",
                "Le centre de départ doit être le centre d'arrivée de l'action précédente");
        }

        // IsProfile is asked again here rather than reusing the earlier answer, so the profile is
        // resolved twice for this action type.
        if (!await profileHelper.IsProfile(WorkflowStep.Vignes) || !last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeCreation))
        {
            Check(result, Conditions.IsRequired<string>(), obj.Vehicle, "Vehicule",
                "Le véhicule doit être spécifié");
        }

        if (!string.IsNullOrEmpty(obj.Vehicle))
        {
            // Check véhicule validity
            await result.CheckAsync(new DataExistsCondition<pvehicu>(dal.Dal),
                new VehiclePk { Code = obj.Vehicle },
                "Vehicule", "Le véhicule n'existe pas");
        }

        // The deposit lookup below runs even if this required check has just failed, so an empty
        // arrival center can also be reported as not existing.
        Check(result, Conditions.IsRequired<string>(), obj.ArrivalCenter, "CentreArrivee",
            "Le centre d'arrivée doit être spécifié");

        // Check arrival center is a deposit
        var manager = ManagerFactory.GetManager<ICenterManager>();
        // The center is loaded as a whole record, not just checked for existence, so that its
        // deposit flag can be read.
        var arrival = await manager.GetByCode(dal.Dal, new CenterPk { Code = obj.ArrivalCenter }).GetObjectAsync();
        if (arrival == null)
        {
            result.AddFailure(new ValidationFailure("CentreArrivee", obj.ArrivalCenter,
                $"Le centre {obj.ArrivalCenter} n'existe pas"));
        }
        else if (!arrival.CENDEP_CN)
        {
            result.AddFailure(new ValidationFailure("CentreArrivee", obj.ArrivalCenter,
                $"Le centre d'arrivée {obj.ArrivalCenter} n'est pas un dépôt"));
        }
    }

    /// <summary>
    /// The previous action must be a send to deposit or a direct sending when CheckLastAction is
    /// on. The arrival center must equal the previous action's arrival center whatever
    /// CheckLastAction is, and it must be a deposit.
    /// </summary>
    private async Task ValidateReceptionOnDepositAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last)
    {
        if (CheckLastAction)
        {
            // Check last action
            if (!last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeSendToDeposit) &&
                !last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeDirectSending))
            {
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"L'action précédente n'est pas un envoi au dépôt"));
            }
        }
        
        // Runs outside the CheckLastAction block, so the arrival center is always tied to the last
        // action's arrival center for this type.
        Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.ArrivalCenter,
            "CentreArrivee",
            "Le centre d'arrivée est invalide");

        var manager = ManagerFactory.GetManager<ICenterManager>();
        var arrival = await manager.GetByCode(dal.Dal, new CenterPk { Code = obj.ArrivalCenter }).GetObjectAsync();
        if (arrival == null)
        {
            result.AddFailure(new ValidationFailure("CentreArrivee", obj.ArrivalCenter,
                $"Le centre {obj.ArrivalCenter} n'existe pas"));
        }
        else if (!arrival.CENDEP_CN)
        {
            result.AddFailure(new ValidationFailure("CentreArrivee", obj.ArrivalCenter,
                $"Le centre d'arrivée {obj.ArrivalCenter} n'est pas un dépôt"));
        }
    }

    /// <summary>
    /// Mirror of the send-to-deposit check with the deposit test reversed: the target must exist
    /// and must not be a deposit. The departure exemption here depends on the Vignes profile, but
    /// the vehicle exemption below depends on the Quai profile.
    /// </summary>
    private async Task ValidateSendToCenterAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last, ProfileHelper profileHelper)
    {
        bool checkLast = true;
        if (await profileHelper.IsProfile(WorkflowStep.Vignes))
        {
            if (last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeCreation))
            {
                checkLast = false;
            }
        }

        if (CheckLastAction && checkLast && !string.IsNullOrEmpty(obj.DepartureCenter))
        {
            // Check departure center
            Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.DepartureCenter, "CentreDepart",
                "Le centre de départ doit être le centre d'arrivée de l'action précédente");
        }

        // Example: a Quai user sending a palette whose last action is Creation may leave the
        // vehicle empty, while a Vignes user in the same case must give one.
        if (!await profileHelper.IsProfile(WorkflowStep.Quai) || !last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeCreation))
        {
            Check(result, Conditions.IsRequired<string>(), obj.Vehicle, "Vehicule",
                "Le véhicule doit être spécifié");
        }

        if (!string.IsNullOrEmpty(obj.Vehicle))
        {
            // Check véhicule validity
            await result.CheckAsync(new DataExistsCondition<pvehicu>(dal.Dal),
                new VehiclePk { Code = obj.Vehicle },
                "Vehicule", "Le véhicule n'existe pas");
        }

        Check(result, Conditions.IsRequired<string>(), obj.ArrivalCenter, "CentreArrivee",
            "Le centre d'arrivée doit être spécifié");

        // Check arrival center is a center
        var manager = ManagerFactory.GetManager<ICenterManager>();
        var arrival = await manager.GetByCode(dal.Dal, new CenterPk { Code = obj.ArrivalCenter }).GetObjectAsync();
        // A center whose CENDEP_CN flag is true is a deposit and is refused as the target of a
        // send to center.
        if (arrival == null)
        {
            result.AddFailure(new ValidationFailure("CentreArrivee", obj.ArrivalCenter,
                $"Le centre {obj.ArrivalCenter} n'existe pas"));
        }
        else if (arrival.CENDEP_CN)
        {
            result.AddFailure(new ValidationFailure("CentreArrivee", obj.ArrivalCenter,
                $"Le centre d'arrivée {obj.ArrivalCenter} est un dépôt"));
        }
    }

    /// <summary>
    /// When CheckLastAction is on, the palette must have been shipped, either by send to center,
    /// direct sending or production. After production, the arrival center is not compared with the
    /// previous action. The arrival center must exist in every case.
    /// </summary>
    private async Task ValidateReceptionOnCenterAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last)
    {
        if (CheckLastAction)
        {
            // Check last action
            if (!last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeSendToCenter) &&
                !last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeDirectSending)  &&
                !last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeProduction))
            {
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"L'expédition de la palette n'a pas été réalisée"));
            }

            // A production action does not constrain where the palette is received, so the center
            // match applies only after a shipping action.
            if (!last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeProduction))
            {
                Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.ArrivalCenter,
                    "CentreArrivee",
                    "Le centre d'arrivée est invalide");
            }
        }

        // Check arrival center
        await result.CheckAsync(new DataExistsCondition<pcentre>(dal.Dal),
            new CenterPk { Code = obj.ArrivalCenter },
            "CentreArrivee", "Le centre n'existe pas");
    }

    /// <summary>
    /// Direct sending has no rule on the previous action. The departure center is checked only when
    /// given, while the arrival center is always checked for existence.
    /// </summary>
    private async Task ValidateOffloadAction(PaletteActionInfo obj, ValidationResult result)
    {
        if (!string.IsNullOrEmpty(obj.DepartureCenter))
        {
            // Check departure center
            await result.CheckAsync(new DataExistsCondition<pcentre>(dal.Dal),
                new CenterPk { Code = obj.DepartureCenter },
                "CentreDepart", "Le centre de départ n'existe pas");
        }

        // Check arrival
        await result.CheckAsync(new DataExistsCondition<pcentre>(dal.Dal),
            new CenterPk { Code = obj.ArrivalCenter },
            "CentreArrivee", "Le centre d'arrivée n'existe pas");
    }

    /// <summary>
    /// Unloading requires a previous reception on center when CheckLastAction is on. The arrival
    /// center must equal the previous action's arrival center and must exist.
    /// </summary>
    private async Task ValidateUnloadingAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last)
    {
        if (CheckLastAction)
        {
            // Check last action
            if (!last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeReceptionOnCenter))
            {
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"L'expédition de la palette n'a pas été réalisée"));
            }
        }

        // When an arrival center is given it meets this check and the unconditional one below,
        // each with its own message.
        if (!string.IsNullOrEmpty(obj.ArrivalCenter))
        {
            Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.ArrivalCenter,
                "CentreArrivee",
                "Le centre doit être le même que l'action précédente");
        }


        // Check arrival
        Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.ArrivalCenter,
            "CentreArrivee",
            "Le centre d'arrivée est invalide");

        // Check arrival center
        await result.CheckAsync(new DataExistsCondition<pcentre>(dal.Dal),
            new CenterPk { Code = obj.ArrivalCenter },
            "CentreArrivee", "Le centre n'existe pas");
    }

    /// <summary>
    /// Same center rules as unloading, but the previous action may be either a reception on center
    /// or an unloading.
    /// </summary>
    private async Task ValidateWeighingAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last)
    {
        if (CheckLastAction)
        {
            // Check last action
            if (!last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeReceptionOnCenter) &&
                !last.TYPACT_MA.Equals(PaletteActionInfo.ActionTypeUnloading))
            {
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"L'action précédente n'est pas une réception au centre ou un déchargement"));
            }
        }

        // When an arrival center is given it meets this check and the unconditional one below,
        // each with its own message.
        if (!string.IsNullOrEmpty(obj.ArrivalCenter))
        {
            Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.ArrivalCenter,
                "CentreArrivee",
                "Le centre doit être le même que l'action précédente");
        }


        // Check arrival
        Check(result, Conditions.IsEqualTo<string>(last.CENARR_MA), obj.ArrivalCenter,
            "CentreArrivee",
            "Le centre d'arrivée est invalide");

        // Check arrival center
        await result.CheckAsync(new DataExistsCondition<pcentre>(dal.Dal),
            new CenterPk { Code = obj.ArrivalCenter },
            "CentreArrivee", "Le centre n'existe pas");
    }

    /// <summary>
    /// Works from the palette's full action history loaded through Palette.Identifier rather than
    /// from the last action. It fails when no expedition exists, when a reception follows the
    /// expedition found, or when any weighing is in the history.
    /// </summary>
    private async Task ValidateCancelSendingAction(PaletteActionInfo obj, ValidationResult result,
        pmcuact last)
    {
        IList<PaletteActionInfo> actions =
            (await ManagerFactory.GetManager<IPaletteActionManager>()
                .GetPaletteActions(this.dal.Dal, this.Palette.Identifier)).MapList<pmcuact, PaletteActionInfo>();

        // Takes the first expedition in the order the manager returns the actions. The
        // later-reception test below is measured from that action's timestamp.
        PaletteActionInfo lastExpedition = actions.FirstOrDefault(a => PaletteStatusHelper.IsExpeditionAction(a.ActionType, false));
        if (lastExpedition != null)
        {
            // Only actions strictly later than the expedition count. A reception with exactly the
            // same timestamp does not block the cancellation.
            if (actions.Where(a => a.Timestamp > lastExpedition.Timestamp)
                .Any(a => PaletteStatusHelper.IsReceptionAction(a.ActionType)))
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"Impossible d'annuler l'expédition : la palette a déjà été réceptionnée ou déchargée"));
        }
        else
        {
            result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                $"Aucune action d'expédition n'a été réalisée sur la palette"));
        }

        // Check weighing
        if (actions.Any(a => a.ActionType == PaletteActionInfo.ActionTypeWeighing))
        {
            // Any weighing anywhere in the history blocks the cancellation, whether or not an
            // expedition was found.
            result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                $"Impossible d'annuler l'expédition : la palette est pesée"));
        }
    }

    /// <summary>
    /// Check that palette is not locked (harvest date and harvest team)
    /// </summary>
    private async Task CheckLocks(PaletteActionInfo obj, ValidationResult result)
    {
        // The HashSet merges identical pairs. When the action and the palette share the same date
        // and team, the lock is looked up once; if the teams differ, two lookups run.
        var tuples = new HashSet<(DateOnly?, string)>
        {
            (MappingTools.ToDateOnly(obj.HarvestDate), obj.HarvestTeam),
            (MappingTools.ToDateOnly(this.Palette.HarvestDate), this.Palette.HarvestTeam)
        };

        LockWorker lockWorker = new LockWorker(this.dal);

        foreach (var tuple in tuples)
        {
            // A pair without a harvest date cannot be tied to a locked day and is skipped.
            if (!tuple.Item1.HasValue)
                continue;
            
            var locks = await lockWorker.GetLockInformations(tuple.Item1.Value, tuple.Item2);

            if (locks != null)
            {
                // A null PalettesDataLocked counts as unlocked. The failure has no property name
                // and shows the locked date as dd/MM/yyyy with the team.
                if (locks.PalettesDataLocked ?? false)
                {
                    result.AddFailure(new ValidationFailure(
                        $"La journée du {locks.Date:dd/MM/yyyy} est verrouillée pour l'équipe {locks.HarvestTeam}"));
                }
            }
        }
    }

    /// <summary>
    /// Applies only when Palette is set and its current state is the weighing status. Direct
    /// sending is always allowed, and so is a send to center aimed at the palette's current arrival
    /// center. Any other action is refused if the palette still has positive net weight.
    /// </summary>
    private async Task CheckActionOnWeightedPalette(PaletteActionInfo obj, ValidationResult result)
    {
        if ((Palette != null) && Palette.CurrentState.Equals(PaletteInfo.StatusWeighing))
        {
            if (obj.ActionType.Equals(PaletteActionInfo.ActionTypeDirectSending))
            {
                // Possible
                return;
            }

            // A send-to-center action without an arrival center is not allowed here; the missing
            // center is reported by the action-type checks.
            if (obj.ActionType.Equals(PaletteActionInfo.ActionTypeSendToCenter) &&
                obj.ArrivalCenter != null && obj.ArrivalCenter.Equals(Palette.ArrivalCenter))
            {
                // Possible
                return;
            }

            var mgr = ManagerFactory.GetManager<IWeighingPaletteManager>();
            // The weighing situation is filtered by the palette's year, its arrival center as the
            // weighing center, and its identifier.
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(
                Criteria.Equals("ANNEEV_XX", Palette.Year)
            );
            findOptions.AddCriterion(
                Criteria.Equals("CNTPES_XX", Palette.ArrivalCenter)
            );
            findOptions.AddCriterion(
                Criteria.Equals("IDTPAL_MP", Palette.Identifier)
            );
            var weights = await mgr.GetWeighingSituation(dal.Dal, findOptions);

            // Only a strictly positive net weight blocks the action. A null situation or a net
            // weight of zero lets it through.
            if ((weights != null) && (weights.NetWeight > 0))
            {
                result.AddFailure(new ValidationFailure("TypeAction", obj.ActionType,
                    $"La palette a des pesées actives"));
            }
        }
    }

    /// <summary>
    /// Asks the action manager for the palette's latest action, passing the two codes given here.
    /// Returns null when there is none, which is the only case a creation action accepts.
    /// </summary>
    private async Task<pmcuact> GetLastAction(string identifiantPalette)
    {
        // Get last action
        var actionMgr = ManagerFactory
            .GetManager<IPaletteActionManager>();

        return await
            actionMgr.GetLastAction(dal.Dal, identifiantPalette, new[] { "MOD", "PRE" });
    }
}
