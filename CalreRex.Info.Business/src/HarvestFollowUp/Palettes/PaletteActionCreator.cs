/*
 * Records actions on harvest palettes and keeps each palette row in step with its latest action.
 * The public entry points load and lock the palettes, then run every action through
 * DoCreateAction. DoCreateAction stamps the user, identifier and time, and hands "AEN" actions to
 * PaletteSendingCanceller. For other actions it may first insert a "DST" action when the centers
 * differ, then merges fields in both directions between action and palette. It then derives the
 * palette's new state, centers and vehicle, validates, writes the action and then the palette, and
 * publishes a before/after notification. The injected dal and ImpersonatedUser are shared by every
 * call and by the nested DST creation.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Text;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Security.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Palettes
{
    /// <summary>
    /// Stateless apart from the injected data access, mediator and optional impersonated user, so
    /// one instance can process several palettes in sequence.
    /// </summary>
    public class PaletteActionCreator
    {
        private readonly IDalApports dal;
        private readonly IMediator mediator;
        /// <summary>
        /// When set, replaces the logged-in user code for every action written here, and is also
        /// handed to PaletteSendingCanceller.
        /// </summary>
        public string ImpersonatedUser { get; init; }

        public PaletteActionCreator(IDalApports dal, IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        /// <summary>
        /// Steps run in a fixed order: deletion check, stamping, "AEN" branch, offload, field
        /// merge, validation, action insert, palette update, notification. The action argument is
        /// modified in place, so callers that reuse one action for several palettes must clone it
        /// first.
        /// </summary>
        internal async Task<PaletteActionInfo> DoCreateAction(
            pmcupal pal,
            PaletteActionInfo action,
            DateTime? forceInstant = null,
            bool checkLastActionType = true)
        {
            // Runs before anything is stamped or written, so a palette in state "SUP" is rejected
            // with a DataValidationException and nothing is changed.
            CheckPaletteNotDeleted(pal);

            // forceInstant lets the nested offload call place its DST action 0.1 s before the
            // triggering action. Otherwise the current time is used.
            var instant = forceInstant ?? DateTime.Now;
            action.Timestamp = instant;

            // User and identifier are assigned before the "AEN" branch, so the canceller also
            // receives a fully stamped action.
            await CompleteActionForCreation(action);

            // An "AEN" action never reaches the offload, merge, validation or notification steps
            // below. Its whole result comes from the canceller.
            if (action.ActionType.Equals("AEN"))
            {
                return await new PaletteSendingCanceller(dal, mediator)
                {
                    ImpersonatedUser = ImpersonatedUser
                }.CancelSending(pal, action, instant);
            }

            // Clone pour la notification
            var palette = MapperFacade.Map<pmcupal, PaletteInfo>(pal);
            // The snapshot is taken before offload and merging. If a DST action is inserted, the
            // notification's old palette still shows the state from before that DST.
            var oldPalette = palette.Clone() as PaletteInfo;

            // Manager pour la mise à jour de la palette
            var palManager = ManagerFactory.GetManager<IPaletteManager>();

            // Gestion de l'offload (si nécessaire)
            palette = await HandleOffload(pal, palette, action, instant);

            // Met à jour les valeurs par défaut de l'action avec la palette
            await UpdatePaletteActionValues(action, palette);

            // Valide la cohérence palette/action
            var validationHelper = new ValidationHelper(dal);
            // Validation runs on the merged palette and action, so it checks the values about to
            // be saved. A DST action inserted by HandleOffload has already been written by its own
            // nested call at this point.
            await validationHelper.ValidatePalette(palette);
            await validationHelper.ValidateAction(action, palette, checkLastActionType);

            // Création de l'action
            var data = MapperFacade.Map<PaletteActionInfo, pmcuact>(action);
            // The action row is inserted before the palette row is updated. The result below is
            // mapped from this entity rather than from the input action.
            await ManagerFactory.GetManager<IPaletteActionManager>()
                                .CreateAsync(dal.Dal, data);

            // Mise à jour de la pmcupal
            pal = MapperFacade.Map(palette, new UpdateMappingContext<pmcupal>(pal));
            await palManager.UpdateAsync(dal.Dal, pal);

            var result = MapperFacade.Map<pmcuact, PaletteActionInfo>(data);

            // The mediator is optional here. When present, subscribers receive both the snapshot
            // and the updated palette.
            if (mediator != null)
            {
                await mediator.Publish(new PaletteUpdatedNotification(oldPalette, palette));
            }
            return result;
        }

        /// <summary>
        /// "SUP" is the only state rejected. Null is not handled, because Equals is called on the
        /// state itself.
        /// </summary>
        private static void CheckPaletteNotDeleted(pmcupal pal)
        {
            if (pal.ETACRT_MP.Equals("SUP"))
            {
                throw new DataValidationException("La palette est supprimée");
            }
        }

        /// <summary>
        /// Returns the palette unchanged unless a DST action is actually created. In that case the
        /// nested DoCreateAction has updated the stored row, so the palette is reloaded by
        /// identifier to pick up the new centers and state before the triggering action is merged.
        /// </summary>
        private async Task<PaletteInfo> HandleOffload(pmcupal pal, PaletteInfo palette, PaletteActionInfo action, DateTime instant)
        {
            if (!RequiresOffloadAction(palette, action))
            {
                return palette;
            }

            var manager = ManagerFactory.GetManager<IPaletteManager>();
            var offloadAction = InitOffloadAction(palette, action, instant);

            if (offloadAction != null)
            {
                await DoCreateAction(pal, offloadAction, offloadAction.Timestamp);
                // Recharge la palette depuis la base car l'action DST a modifié les centres
                palette = MapperFacade.Map<pmcupal, PaletteInfo>(manager.GetByCode(dal.Dal, new PalettePk { Identifier = pal.IDTPAL_MP }));
            }

            return palette;
        }

        /// <summary>
        /// Builds the intermediate DST action or returns null. Center comparisons treat null and
        /// empty as equal. Example: a palette in an expedition state arriving at "B" receives an
        /// expedition action departing from "C". This yields a DST from "B" to "C", stamped instant
        /// minus 0.1 s, so it sits just before the triggering action.
        /// </summary>
        private PaletteActionInfo InitOffloadAction(PaletteInfo palette, PaletteActionInfo action, DateTime instant)
        {
            if (PaletteStatusHelper.IsExpeditionAction(action.ActionType))
            {
                // For an expedition action, a DST is needed only when the palette is already in an
                // expedition state or "PES" and its arrival center differs from the new departure
                // center.
                if ((PaletteStatusHelper.IsExpeditionAction(palette.CurrentState) || palette.CurrentState.Equals("PES")) &&
                    !NullStringComparer.NullEqualsEmptyComparer.Equals(action.DepartureCenter, palette.ArrivalCenter))
                {
                    return new PaletteActionInfo
                    {
                        PaletteIdentifier = palette.Identifier,
                        DepartureCenter = palette.ArrivalCenter,
                        ArrivalCenter = action.DepartureCenter,
                        Timestamp = instant.AddSeconds(-.1),
                        ActionDateTime = DateTime.Now,
                        User = GetUser(),
                        ActionType = "DST"
                    };
                }
            }

            // For a reception action, reception states also qualify, and the DST moves the palette
            // to the action's arrival center instead.
            if (PaletteStatusHelper.IsReceptionAction(action.ActionType))
            {
                if ((PaletteStatusHelper.IsExpeditionAction(palette.CurrentState) || PaletteStatusHelper.IsReceptionAction(palette.CurrentState) || palette.CurrentState.Equals("PES")) &&
                    !NullStringComparer.NullEqualsEmptyComparer.Equals(action.ArrivalCenter, palette.ArrivalCenter))
                {
                    return new PaletteActionInfo
                    {
                        PaletteIdentifier = palette.Identifier,
                        DepartureCenter = palette.ArrivalCenter,
                        ArrivalCenter = action.ArrivalCenter,
                        Timestamp = instant.AddSeconds(-.1),
                        ActionDateTime = DateTime.Now,
                        User = GetUser(),
                        ActionType = "DST"
                    };
                }
            }

            return null; // Pas d'offload nécessaire
        }

        /// <summary>
        /// Each of the four exemptions returns false. A true result only allows InitOffloadAction
        /// to be called, which may still return null.
        /// </summary>
        private bool RequiresOffloadAction(PaletteInfo palette, PaletteActionInfo action)
        {
            if (IsSameTravelInfo(palette, action))
            {
                return false;
            }

            if (IsDataUpdateOnly(palette, action))
            {
                return false;
            }

            if (IsPreparationWithSameCenter(palette, action))
            {
                return false;
            }

            if (IsVignesProfileExpedition(palette, action))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exempts an expedition action on a palette already in an expedition state when both
        /// departure centers are null or empty.
        /// </summary>
        private bool IsVignesProfileExpedition(PaletteInfo palette, PaletteActionInfo action)
        {
            return PaletteStatusHelper.IsExpeditionAction(action.ActionType) &&
                PaletteStatusHelper.IsExpeditionAction(palette.CurrentState) &&
                    string.IsNullOrEmpty(palette.DepartureCenter) &&
                    string.IsNullOrEmpty(action.DepartureCenter);
        }

        /// <summary>
        /// Exempts a preparation-state palette whose departure and arrival centers are equal, when
        /// the action repeats the same centers. An empty departure center on the action counts as
        /// the same.
        /// </summary>
        private bool IsPreparationWithSameCenter(PaletteInfo palette, PaletteActionInfo action)
        {
            return PaletteStatusHelper.IsPreparation(palette.CurrentState) &&
                    NullStringComparer.NullEqualsEmptyComparer.Equals(palette.DepartureCenter, palette.ArrivalCenter) &&
                    (NullStringComparer.NullEqualsEmptyComparer.Equals(action.DepartureCenter, palette.DepartureCenter) || string.IsNullOrEmpty(action.DepartureCenter)) &&
                    NullStringComparer.NullEqualsEmptyComparer.Equals(action.ArrivalCenter, palette.ArrivalCenter);
        }

        /// <summary>
        /// Exempts an action of the palette's current type whose two centers match the palette's,
        /// with null and empty treated as equal.
        /// </summary>
        private bool IsSameTravelInfo(PaletteInfo palette, PaletteActionInfo action)
        {
            return action.ActionType.Equals(palette.CurrentState) &&
                    NullStringComparer.NullEqualsEmptyComparer.Equals(action.DepartureCenter, palette.DepartureCenter) &&
                    NullStringComparer.NullEqualsEmptyComparer.Equals(action.ArrivalCenter, palette.ArrivalCenter);
        }

        /// <summary>
        /// Exempts an action of the current type carrying no centers at all, which only updates
        /// data fields.
        /// </summary>
        private bool IsDataUpdateOnly(PaletteInfo palette, PaletteActionInfo action)
        {
            return action.ActionType.Equals(palette.CurrentState) && string.IsNullOrEmpty(action.DepartureCenter) && string.IsNullOrEmpty(action.ArrivalCenter);
        }

        /// <summary>
        /// Merges in both directions. A null field on the action is filled from the palette, and
        /// any non-null value overwrites the palette. Example: an action Town of null with a
        /// palette Town of "X" gives the action "X". An empty string is not null, so it overwrites
        /// the palette value.
        /// </summary>
        private async Task UpdatePaletteActionValues(PaletteActionInfo action, PaletteInfo palette)
        {
            if (action.ParcelCode == null)
                action.ParcelCode = palette.ParcelCode;
            else
                palette.ParcelCode = action.ParcelCode;

            if (action.GrapeVariety == null)
                action.GrapeVariety = palette.GrapeVariety;
            else
                palette.GrapeVariety = action.GrapeVariety;

            if (action.Town == null)
                action.Town = palette.Town;
            else
                palette.Town = action.Town;

            if (action.Product == null)
                action.Product = palette.Product;
            else
                palette.Product = action.Product;

            if (action.HarvestTeam == null)
                action.HarvestTeam = palette.HarvestTeam;
            else
                palette.HarvestTeam = action.HarvestTeam;

            if (action.CustomData1 == null)
                action.CustomData1 = palette.CustomData1;
            else
                palette.CustomData1 = action.CustomData1;

            if (action.CustomData2 == null)
                action.CustomData2 = palette.CustomData2;
            else
                palette.CustomData2 = action.CustomData2;

            if (action.CustomData3 == null)
                action.CustomData3 = palette.CustomData3;
            else
                palette.CustomData3 = action.CustomData3;

            if (action.CustomData4 == null)
                action.CustomData4 = palette.CustomData4;
            else
                palette.CustomData4 = action.CustomData4;

            if (action.CustomData5 == null)
                action.CustomData5 = palette.CustomData5;
            else
                palette.CustomData5 = action.CustomData5;

            // Zero counts as "not given" here, so a crate count of 0 is always replaced by the
            // palette's count.
            if (action.CratesCount == 0)
                action.CratesCount = palette.CratesCount;
            else
                palette.CratesCount = action.CratesCount;

            // An action without a harvest date inherits the palette's date. Otherwise the action's
            // date becomes the palette's.
            if (!action.HarvestDate.HasValue || !action.HarvestDate.HasValue)
                action.HarvestDate = palette.HarvestDate;
            else
                palette.HarvestDate = action.HarvestDate;

            if (action.QualityNote == null)
                action.QualityNote = palette.QualityNote;
            else
                palette.QualityNote = action.QualityNote;

            // The state must be updated first, because UpdatePaletteCenters reads
            // palette.CurrentState to detect the "PES" case.
            await UpdateActionType(palette, action);

            UpdatePaletteCenters(palette, action);
            UpdatePaletteVehicle(palette, action);

            // LastSending and LastReceipt take the action's ActionDateTime, not its Timestamp.
            if (action.ActionType.IsOneOf("ENC", "END"))
            {
                palette.LastSending = action.ActionDateTime;
            }
            else if (action.ActionType.IsOneOf("REC", "RED", "DEC"))
            {
                palette.LastReceipt = action.ActionDateTime;
            }
        }

        /// <summary>
        /// A "PES" palette keeps "PES" when a DST action arrives. A "REC" or "DEC" action on a
        /// palette that has a weighing record sets "PES" instead of the action type. In every other
        /// case the state becomes the action type.
        /// </summary>
        private async Task UpdateActionType(PaletteInfo palette, PaletteActionInfo action)
        {
            if (palette.CurrentState.Equals("PES") && action.ActionType.Equals("DST"))
            {
                return;
            }

            if (action.ActionType.IsOneOf("REC", "DEC"))
            {
                var manager = ManagerFactory.GetManager<IPaletteWeighingManager>();
                var weighing = await manager.GetForPalette(dal.Dal, palette.Identifier);
                if (weighing != null)
                {
                    palette.CurrentState = "PES";
                    return;
                }
            }

            palette.CurrentState = action.ActionType;
        }

        /// <summary>
        /// Called after UpdateActionType. A DST leaves the state at "PES" only when the palette was
        /// already "PES", so the first branch applies only then, and it copies both centers as
        /// given.
        /// </summary>
        private void UpdatePaletteCenters(PaletteInfo palette, PaletteActionInfo action)
        {
            if (palette.CurrentState.Equals("PES") && action.ActionType.Equals("DST"))
            {
                palette.DepartureCenter = action.DepartureCenter;
                palette.ArrivalCenter = action.ArrivalCenter;
                return;
            }

            // For "PRE", only non-empty centers replace the palette's, so an empty value keeps the
            // existing center.
            if (action.ActionType.Equals("PRE"))
            {
                if (!string.IsNullOrEmpty(action.DepartureCenter))
                {
                    palette.DepartureCenter = action.DepartureCenter;
                }
                if (!string.IsNullOrEmpty(action.ArrivalCenter))
                {
                    palette.ArrivalCenter = action.ArrivalCenter;
                }
            }
            else if (action.ActionType.IsOneOf("REC", "RED", "DEC"))
            {
                // Reception types update only the arrival center. The action then takes the
                // palette's departure center, so the stored action carries it.
                if (!string.IsNullOrEmpty(action.ArrivalCenter))
                {
                    palette.ArrivalCenter = action.ArrivalCenter;
                }
                action.DepartureCenter = palette.DepartureCenter;
            }
            else if (!action.ActionType.Equals("PRD"))
            {
                // Any other type except "PRD" overwrites both centers, even with null or empty
                // values. "PRD" leaves them untouched.
                palette.DepartureCenter = action.DepartureCenter;
                palette.ArrivalCenter = action.ArrivalCenter;
            }
        }

        /// <summary>
        /// The listed types set the current vehicle, possibly to empty. LastUsedVehicle changes
        /// only for a non-empty vehicle. Every other type clears the current vehicle.
        /// </summary>
        private void UpdatePaletteVehicle(PaletteInfo palette, PaletteActionInfo action)
        {
            if (action.ActionType.IsOneOf("PRE", "ENC", "REC", "END", "RED"))
            {
                palette.CurrentVehicle = action.Vehicle;
                if (!string.IsNullOrEmpty(action.Vehicle))
                {
                    palette.LastUsedVehicle = action.Vehicle;
                }
            }
            else
            {
                palette.CurrentVehicle = string.Empty;
            }
        }

        /// <summary>
        /// Applies one action template to several palettes of a given year and returns null for an
        /// empty list. Identifiers with no matching palette are skipped without error, so the
        /// result can be shorter than the input.
        /// </summary>
        public async Task<IList<PaletteActionInfo>> CreateActionOnPalettes(string year, IList<string> idts, PaletteActionInfo action)
        {
            if (idts == null || idts.Count == 0)
            {
                return null;
            }

            var manager = ManagerFactory.GetManager<IPaletteManager>();

            var criteria = new FindOptions();
            criteria.AddCriterion(Criteria.Equals("ANNEEV_XX", year));
            criteria.AddCriterion(Criteria.In("IDTPAL_MP", idts));
            // Palettes are read with a lock, so concurrent callers cannot update them while the
            // actions are created.
            var pali = await manager.GetQuery(dal.Dal, criteria).Lock().ToListAsync();
            IList<PaletteActionInfo> result = new List<PaletteActionInfo>();
            foreach (var pal in pali)
            {
                // Each palette gets its own clone, because DoCreateAction modifies the action it
                // receives.
                var actionCopy = (PaletteActionInfo)action.Clone();
                actionCopy.PaletteIdentifier = pal.IDTPAL_MP;
                result.Add(await DoCreateAction(pal, actionCopy));
            }

            if (action.ActionType.IsOneOf("ENC", "END"))
            {
                // The notification lists every requested identifier, including any that were not
                // found.
                await mediator.Publish(new PaletteSentNotification(year, idts));
            }

            return result;
        }

        /// <summary>
        /// Returns null when the palette is not found, because the list form then yields an empty
        /// result.
        /// </summary>
        public async Task<PaletteActionInfo> CreateAction(string year, string idt, PaletteActionInfo action)
        {
            var result = await CreateAction(year, new List<Tuple<string, PaletteActionInfo>>
            {
                Tuple.Create(idt, action)
            });

            return result?.FirstOrDefault();
        }

        /// <summary>
        /// Processes the actions in list order. Palettes are looked up by identifier only, while
        /// the year is used only in the sent notification. Several actions for the same identifier
        /// run one after another on the same locked entity, and missing palettes are skipped.
        /// </summary>
        public async Task<IList<PaletteActionInfo>> CreateAction(string year, IList<Tuple<string, PaletteActionInfo>> actions)
        {
            if (actions == null || actions.Count == 0)
            {
                return null;
            }

            IList<string> sentPalettes = new List<string>(); ;
            var manager = ManagerFactory.GetManager<IPaletteManager>();

            var identifiers = actions.Select(x => x.Item1).Distinct();
            var pali = await PaletteTools.GetAndLock(dal, identifiers);

            IList<PaletteActionInfo> result = new List<PaletteActionInfo>();
            foreach (var data in actions)
            {
                var pal = pali.FirstOrDefault(x => x.IDTPAL_MP.Equals(data.Item1));
                if (pal != null)
                {
                    // The caller's action objects are modified in place, not copied.
                    data.Item2.PaletteIdentifier = pal.IDTPAL_MP;
                    result.Add(await DoCreateAction(pal, data.Item2));
                    if (data.Item2.ActionType.IsOneOf("ENC", "END"))
                    {
                        sentPalettes.Add(data.Item1);
                    }
                }
            }

            // One notification is published for all "ENC" and "END" actions together, and only
            // when a mediator is present.
            if (sentPalettes.Count > 0 && mediator != null)
            {
                await mediator.Publish(new PaletteSentNotification(year, sentPalettes));
            }

            return result;
        }

        /// <summary>
        /// Writes an action into the history only. It skips the deletion check, the offload, the
        /// field merge and the palette update, and it validates without the last-action-type check.
        /// A Timestamp set by the caller is kept.
        /// </summary>
        internal async Task<PaletteActionInfo> AddActionInHistory(string idt, PaletteActionInfo action)
        {
            action.PaletteIdentifier = idt;
            action.User = GetUser();
            action.Timestamp ??= DateTime.Now;

            action.Identifier = IdGen.GetId();
            var manager = ManagerFactory.GetManager<IPaletteManager>();

            var palette = MapperFacade.Map<pmcupal, PaletteInfo>(manager.GetByCode(dal.Dal, new PalettePk { Identifier = idt }));

            // Vérifie la cohérence palette/action
            await new ValidationHelper(dal).ValidateAction(action, palette, false);

            var data = MapperFacade.Map<PaletteActionInfo, pmcuact>(action);

            await ManagerFactory.GetManager<IPaletteActionManager>()
                .CreateAsync(dal.Dal, data);

            return MapperFacade.Map<pmcuact, PaletteActionInfo>(data);
        }

        /// <summary>
        /// Writes a "CRE" action row directly from the palette's current values, with no validation
        /// and no palette update. The action date and the timestamp default separately to the
        /// current time.
        /// </summary>
        public async Task CreateCreationAction(PaletteInfo palette, DateTime? creationDate = null, DateTime? timestamp = null)
        {
            var date = creationDate ?? DateTime.Now;
            var instant = timestamp ?? DateTime.Now;
            var act = new pmcuact
            {
                IDTPAL_MP = palette.Identifier,
                IDTACT_MA = IdGen.GetId(),
                CODUTI_UT = GetUser(),
                DATHEU_MA = date,
                HORODA_MA = instant,
                NBRCAI_MA = palette.CratesCount,
                TYPACT_MA = "CRE",
                NPARCL_MA = MappingTools.HandleString(palette.ParcelCode),
                CODCEP_CE = MappingTools.HandleString(palette.GrapeVariety),
                CODCOM_CO = MappingTools.HandleString(palette.Town),
                CODDEN_DM = MappingTools.HandleString(palette.Product),
                CODEQU_EQ = MappingTools.HandleString(palette.HarvestTeam),
                PART01_MA = MappingTools.HandleString(palette.CustomData1),
                PART02_MA = MappingTools.HandleString(palette.CustomData2),
                PART03_MA = MappingTools.HandleString(palette.CustomData3),
                PART04_MA = MappingTools.HandleString(palette.CustomData4),
                PART05_MA = MappingTools.HandleString(palette.CustomData5),
                CODNOT_NQ = MappingTools.HandleString(palette.QualityNote),
                DATCUE_MA = MappingTools.ToDateOnly(palette.HarvestDate).Value
            };

            var actManager = ManagerFactory.GetManager<IPaletteActionManager>();
            await actManager.CreateAsync(dal.Dal, act);
        }

        /// <summary>
        /// Sets the user and a new identifier. Only for "ENC" and "END" actions with no vehicle, it
        /// fills the vehicle with the default from the current user's profile parameters.
        /// </summary>
        private async Task CompleteActionForCreation(PaletteActionInfo action)
        {
            action.User = GetUser();
            action.Identifier = IdGen.GetId();

            if (string.IsNullOrEmpty(action.Vehicle) && action.ActionType.IsOneOf("ENC", "END"))
            {
                var profileHelper = new ProfileHelper(dal.Dal, UserHelper.CreateUserContext());
                var parameters = await profileHelper.GetParameters();
                action.Vehicle = parameters.DEFVEH_CU;
            }
        }

        /// <summary>
        /// An impersonated user, when set, takes precedence over the logged-in user code.
        /// </summary>
        private string GetUser()
        {
            return ImpersonatedUser ?? LoginValidation.GetCurrentUserCode();
        }
    }
}
