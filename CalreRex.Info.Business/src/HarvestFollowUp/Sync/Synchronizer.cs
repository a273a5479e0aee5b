/*
 * Applies one batch of palette synchronisation data for a single tenant and year. It runs five
 * passes in a fixed order: creations, modifications, deletions, actions, then criteria. Each item
 * is handled in its own transaction, and a failing item adds an entry to the shared result list
 * while the pass goes on with the next item. The creation pass records, in instance fields, which
 * external codes were resolved to internal palette identifiers and which failed to be created. The
 * later action and criteria passes read that state, so they can refer to palettes that exist only
 * by external code. Creations are serialised per tenant through a process-wide semaphore.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.HarvestFollowUp.Batches;
using CalreRex.Info.Business.HarvestFollowUp.Common;
using CalreRex.Info.Business.HarvestFollowUp.Mediatr.Notifications;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Mapping;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Base.Info.Model.Base;
using Id.Common.Introspection;
using Id.Common.Mapping;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;
using CustomDataInfo = Id.Base.Info.Model.Base.CustomDataInfo;

namespace CalreRex.Info.Business.HarvestFollowUp.Sync
{
    /// <summary>
    /// Holds per-run state in externalToIdentifier and errorExternal, which grows across Sync calls
    /// on the same instance, while SyncLocks is static and shared by every instance in the process.
    /// </summary>
    public class Synchronizer
    {
        // Synchroniser par tenant (ex: un lock pour 1001, un autre pour 2001, etc.)
        private static readonly ConcurrentDictionary<string, SemaphoreSlim> SyncLocks = new();
        // DAL sur lequel executer
        private IDalApports dal;
        // Codes externes des palettes deja traitees
        private IDictionary<string, string> externalToIdentifier;
        // Codes externes des palettes en erreur (en cas de probleme de creation d'une nouvelle palette
        // on ignore sa modification et ses criteres, puisqu'on ne connait pas le code interne de la palette)
        private ISet<string> errorExternal;
        // Annee sur laquelle travailler
        private string year;
        // Mediateur
        private IMediator mediator;

        /// <summary>
        /// Built from the same data access object as dal, and used in CreateOrUpdate to read the
        /// definition of the Lots custom data.
        /// </summary>
        private ApportsCustomDataHandler customHandler;

        /// <summary>
        /// Both lookup collections start empty, so resolving external codes depends on the
        /// creations processed by this instance.
        /// </summary>
        public Synchronizer(IDalApports dal, string year, IMediator mediator)
        {
            this.dal = dal;
            this.year = year;
            this.mediator = mediator;
            externalToIdentifier = new Dictionary<string, string>();
            errorExternal = new HashSet<string>();
            customHandler = new ApportsCustomDataHandler(dal.Dal);

        }

        /// <summary>
        /// Traite les donnees depuis l'integration continue pour creer des palettes
        /// au fur et a mesure de la maturite des entrepots exterieurs
        /// </summary>
        /// <returns>Les messages de conseil ou d'erreur</returns>
        public async Task<IList<PaletteSyncResult>> Sync(PalettesSyncInfo sync)
        {
            // The profile check runs before any pass, so a check that throws leaves all five
            // passes unrun and surfaces to the caller instead of adding to the result list.
            var userContext = UserHelper.CreateUserContext();
            ProfileHelper profiler = new ProfileHelper(this.dal.Dal, userContext);
            await profiler.CheckProfile(WorkflowStep.None);
            IList<PaletteSyncResult> result = new List<PaletteSyncResult>();
            // The order matters: creations fill externalToIdentifier and errorExternal, which
            // DoSyncActions and DoSyncCriteria read later. In the code shown, result entries are
            // added only inside catch blocks, so the returned list holds one entry per failed
            // item.
            await DoSyncCreations(result, sync.Creations);
            await DoSyncModifications(result, sync.Modifications);
            await DoSyncDeletions(result, sync.Deletions);
            await DoSyncActions(result, sync.Actions);
            await DoSyncCriteria(result, sync.Criteria);
            return result;
        }

        private async Task DoSyncCreations(IList<PaletteSyncResult> result, IList<PaletteSync> creations)
        {
            if (creations == null)
            {
                return;
            }

            // One creator instance is shared by every creation item of this call.
            var worker = new PaletteCreator(dal, mediator);
            // Lock pour le tenant avant le foreach
            var syncLock = GetLocker(dal.Tenant.Name);
            // Wait blocks the thread, not the task, until no other creation pass for the same
            // tenant name holds the semaphore. The finally block releases it even if a pass throws
            // outside the per-item catches.
            syncLock.Wait();
            try
            {
                foreach (var pal in creations)
                {
                    // Each palette gets its own transaction, so a failure rolls back only that
                    // palette and the loop moves on to the next one.
                    try
                    {
                        await dal.Dal.OpenTransactionAsync();
                        await this.CreateOrUpdate(worker, pal);
                        await dal.Dal.CommitTransactionAsync();
                    }
                    catch (ValidationException e)
                    {
                        await dal.Dal.RollbackTransactionAsync();
                        result.Add(PaletteSyncResult.Create(pal, e.Message));
                    }
                    catch (DataValidationException e)
                    {
                        await dal.Dal.RollbackTransactionAsync();
                        // DataValidationException carries a structured Result, so it is stored as
                        // that Result rather than as the message text used by the other two
                        // catches.
                        result.Add(PaletteSyncResult.Create(pal, e.Result));
                    }
                    catch (Exception e)
                    {
                        await dal.Dal.RollbackTransactionAsync();
                        result.Add(PaletteSyncResult.Create(pal, e.Message));
                    }
                }
            }
            finally
            {
                syncLock.Release();
            }
        }

        /// <summary>
        /// A null tenant name maps to the empty-string key. Semaphores are created once per name
        /// with a count of 1 and are never removed from the dictionary.
        /// </summary>
        private SemaphoreSlim GetLocker(string? name)
            => SyncLocks.GetOrAdd(name ?? string.Empty, _ => new SemaphoreSlim(1));
        
        /// <summary>
        /// Finds an existing open palette for the external code and fills it from the sync data, or
        /// creates a new palette when none matches. Either way, the external code is mapped to the
        /// internal identifier in externalToIdentifier. Dictionary.Add throws on a duplicate key,
        /// so the same external code appearing twice in one run ends as an error result for the
        /// second item.
        /// </summary>
        private async Task<PaletteInfo> CreateOrUpdate(PaletteCreator creator, PaletteSync syncInfo)
        {
            IPaletteManager manager = ManagerFactory.GetManager<IPaletteManager>();
            var criterion = new FindOptions();
            // Matches palettes of the working year with this external code. The columns that are
            // filled below from HarvestTeam, VinitecaSurfaceIdentifier and Harvester must still be
            // empty, and the state must be neither FIN nor SUP.
            criterion.AddCriterion(Criteria.Equals("ANNEEV_XX", year));
            criterion.AddCriterion(Criteria.Equals("CODEXT_MP", syncInfo.Palette.ExternalCode));
            criterion.AddCriterion(Criteria.Equals("CODEQU_EQ", string.Empty));
            criterion.AddCriterion(Criteria.Equals("IDTVTK_MP", string.Empty));
            criterion.AddCriterion(Criteria.Equals("CODTIE_TI", string.Empty));
            criterion.AddCriterion(Criteria.Not(Criteria.In("ETACRT_MP", "FIN", "SUP")));
            IList<pmcupal> datas = await manager.GetAllAsync(dal.Dal, criterion);
            PaletteReader worker = new PaletteReader(dal);
            pmcupal? data = null;
            // A null or empty query result leads to the creation branch further down, not to an
            // error.
            if (datas != null && datas.Count > 0)
            {
                // With exactly one match, that palette is used directly, without the timestamp
                // comparison applied when there are several matches.
                if (datas.Count == 1)
                {
                    data = datas.First();
                    externalToIdentifier.Add(syncInfo.Palette.ExternalCode, data.IDTPAL_MP);
                }
                else
                {
                    // Actions are loaded only in the multi-match branch, because choosing between
                    // candidates needs each palette's last action timestamp.
                    IList<PaletteInfo> palettes = datas
                        .MapList<pmcupal, PaletteInfo>();
                    await worker.PopulateActions(palettes);
                    IList<PaletteInfo> candidates = new List<PaletteInfo>();
                    foreach (var palette in palettes)
                    {
                        if (palette.ExternalCode.Equals(syncInfo.Palette.ExternalCode))
                        {
                            // On retient la palette si son timestamp est inférieur ou égal à celui du SyncInfo
                            var lastPaletteAction = palette.Actions?.LastOrDefault();
                            if (lastPaletteAction == null)
                            {
                                continue;
                            }

                            var stepTimestamp = lastPaletteAction.Timestamp!.Value;
                            // Only palettes whose last action is at or before the sync timestamp
                            // are kept, so a palette already moved on later than this message is
                            // not overwritten. Palettes with no actions are skipped.
                            if (stepTimestamp.CompareTo(syncInfo.Timestamp) <= 0)
                            {
                                candidates.Add(palette);
                            }
                        }
                    }

                    // Exactly one candidate must survive the filter. For example, with three
                    // matches where two last acted after the sync timestamp and one has no
                    // actions, no candidate remains and a ValidationException is thrown.
                    switch (candidates.Count)
                    {
                        case 0:
                            throw new ValidationException($"Aucune palette trouvée pour synchroniser la palette avec le code externe {syncInfo.Palette.ExternalCode}");
                        case 1:
                        {
                            // The chosen PaletteInfo is matched back to its pmcupal row by
                            // IDTPAL_MP, because the row is what gets updated below.
                            string idt = candidates.First().Identifier!;
                            data    = datas.First(x => x.IDTPAL_MP.Equals(idt));
                            externalToIdentifier.Add(syncInfo.Palette.ExternalCode, idt);
                            break;
                        }

                        default:
                            throw new ValidationException($"Plusieurs palettes trouvées pour synchroniser la palette avec le code externe {syncInfo.Palette.ExternalCode}");
                    }
                }


            }
            else
            {
                // The new palette is returned straight away, so the update, action and
                // notification steps below apply only to an existing palette.
                try
                {
                    PaletteInfo r = await creator.Create(syncInfo.Palette,false);
                    externalToIdentifier.Add(syncInfo.Palette.ExternalCode, r.Identifier!);
                    return r;
                }
                catch (DataException e)
                {
                    // A failed creation leaves the external code without an identifier. Criteria
                    // for that code are skipped later through IsOnError. The error is then
                    // rethrown to the caller.
                    errorExternal.Add(syncInfo.Palette.ExternalCode);
                    throw;
                }
            }

            // Mapped before the fields are overwritten, so that the update notification receives
            // both the old state and the new state.
            PaletteInfo current = MapperFacade.Map<pmcupal, PaletteInfo>(data)!;
            data.CODEQU_EQ = syncInfo.Palette.HarvestTeam.HandleString();
            data.CODTIE_TI = syncInfo.Palette.Harvester.HandleString();
            data.IDENTP_SU = syncInfo.Palette.SurfaceIdentifier.HandleString();
            data.IDTVTK_MP = syncInfo.Palette.VinitecaSurfaceIdentifier.HandleString();
            data.EXPVTK_MP = syncInfo.Palette.VinitecaHarvester.HandleString();
            data.NPARCL_MP = syncInfo.Palette.ParcelCode.HandleString();
            data.CODCOM_CO = syncInfo.Palette.Town.HandleString();
            // The harvest date is overwritten only when supplied. The string fields above are
            // always assigned.
            if (syncInfo.Palette.HarvestDate.HasValue)
            {
                data.DATCUE_MP = MappingTools.ToDateOnly(syncInfo.Palette.HarvestDate.Value);
            }

            // The true argument is passed on to GetCustomDataDefinition. The loop then copies
            // custom data by position: for i = 0, CustomData1 of the sync palette goes to
            // PART01_MP, and for i = 4, CustomData5 goes to PART05_MP.
            CustomDataInfo lots = await this.customHandler
                .GetCustomDataDefinition(ApportsCustomDataKind.Lots, true);
            IntrospectionHelper source = IntrospectionHelper.GetIntrospectionHelper(typeof(PaletteInfo));
            IntrospectionHelper dest = IntrospectionHelper.GetIntrospectionHelper(typeof(pmcupal));
            // Only parameters that are active and whose Parameter1 equals VIG are copied. The loop
            // indexes Parameters up to Definition.MaxCount - 1.
            for (int i = 0; i < lots.Definition.MaxCount; i++)
            {
                CustomDataParameter p = lots.Parameters[i];
                if (p.ActiveCustomData && p.Rules.Parameter1.Equals("VIG"))
                {
                    string value = source.Get(syncInfo.Palette, "CustomData" + (i + 1)) as string;
                    dest.Set(data, "PART" + (i + 1).ToString("00") + "_MP", value.HandleString());
                }
            }

            // Actions are loaded onto the updated palette because validation below uses it and the
            // timestamp and creation-action steps read its Actions.
            PaletteInfo update = MapperFacade.Map<pmcupal, PaletteInfo>(data)!;
            IList<PaletteInfo> l = new List<PaletteInfo>() { update };
            await worker.PopulateActions(l);
            // Validation runs before UpdateAsync, so an invalid palette throws before the row is
            // written, and the caller then rolls back.
            await new ValidationHelper(this.dal).ValidatePalette(update);
            await manager.UpdateAsync(dal.Dal, data);
            // The new creation action must come before the latest existing action. If the sync
            // timestamp is at or after it, it is moved to one second earlier: a last action at
            // 10:00:00 with a sync at 10:05:00 gives 09:59:59.
            DateTime timestamp = syncInfo.Timestamp;
            var lastAction = update.Actions.LastOrDefault();
            if (lastAction != null)
            {
                if (timestamp.CompareTo(lastAction.Timestamp!.Value) >= 0)
                {
                    timestamp = lastAction.Timestamp!.Value.AddSeconds(-1);
                }
            }
            
            // An existing action of type CRE is retyped to PCR before a new creation action is
            // written, so that the palette does not end up with two CRE actions.
            var creationAction = update.Actions.FirstOrDefault(x => x.ActionType.Equals("CRE"));
            if (creationAction != null)
            {
                IPaletteActionManager paManager = ManagerFactory.GetManager<IPaletteActionManager>();
                var action = (pmcuact)paManager.GetByCode(dal.Dal,
                    new PaletteActionPk { Identifier = creationAction.Identifier });
                action.TYPACT_MA = "PCR";
                await paManager.UpdateAsync(dal.Dal, action);
            }

            // The new creation action is built from the incoming sync data, not from the merged
            // row, but it carries the identifier of the existing row.
            PaletteInfo updatedPalette = MapperFacade.Map<PaletteHeaderInfo, PaletteInfo>(syncInfo.Palette)!;
            updatedPalette.Identifier = data.IDTPAL_MP;

            await new PaletteActionCreator(this.dal, this.mediator).CreateCreationAction(updatedPalette, timestamp, timestamp);

            // Published inside the caller's transaction, after every write for this palette has
            // been made.
            await mediator.Publish(new PaletteUpdatedNotification(current, update));
            return update;
        }

        /// <summary>
        /// Unlike creations, modifications take no tenant semaphore. Row locking in UpdatePalette
        /// is what serialises concurrent writers to the same palette.
        /// </summary>
        private async Task DoSyncModifications(IList<PaletteSyncResult> result, IList<PaletteSync> modifications)
        {
            if (modifications == null)
            {
                return;
            }

            var updater = new PaletteUpdater(this.dal, this.mediator);
            foreach (var pal in modifications)
            {
                try
                {
                    await dal.Dal.OpenTransactionAsync();
                    await this.UpdatePalette(updater, pal);
                    await dal.Dal.CommitTransactionAsync();
                }
                catch (ValidationException e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(pal, e.Message));
                }
                catch (DataValidationException e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(pal, e.Result));
                }
                catch (Exception e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(pal, e.Message));
                }
            }
        }

        /// <summary>
        /// Modifications must address a palette by internal identifier. External codes are not
        /// resolved here.
        /// </summary>
        private async Task UpdatePalette(PaletteUpdater updater, PaletteSync pal)
        {
            if (string.IsNullOrEmpty(pal.PaletteIdentifier))
            {
                throw new DataException("La mise à jour d'une palette nécessite son identifiant");
            }


            IPaletteManager manager = ManagerFactory.GetManager<IPaletteManager>();
            // Lock() is called on the query before the read, so the palette row is read with a
            // lock for the rest of the caller's transaction.
            pmcupal? data = await manager.GetByCode(this.dal.Dal, new PalettePk() { Identifier = pal.PaletteIdentifier })
                .Lock()
                .GetObjectAsync();
            if (data == null)
            {
                throw new DataValidationException("Palette inconnue pour l'identifiant " + pal.PaletteIdentifier);
            }

            // When the palette is no longer in the parcel, the stored crate count, custom data,
            // product and grape variety replace the incoming values. The updater therefore keeps
            // those fields as they are and applies only the rest.
            if (!IsInParcel(data))
            {
                pal.Palette.CratesCount = data.NBRCAI_MP;
                pal.Palette.CustomData1 = data.PART01_MP;
                pal.Palette.CustomData2 = data.PART02_MP;
                pal.Palette.CustomData3 = data.PART03_MP;
                pal.Palette.CustomData4 = data.PART04_MP;
                pal.Palette.CustomData5 = data.PART05_MP;
                pal.Palette.Product = data.CODDEN_DM;
                pal.Palette.GrapeVariety = data.CODCEP_CE;
            }

            await updater.Update(this.year,pal.PaletteIdentifier, pal.Palette);
        }

        /// <summary>
        /// Returns true when the state is empty, or when it is PRE, ENC or END with an empty
        /// CENDEP_MP. For example, ENC with CENDEP_MP set returns false, and any other state such
        /// as CRE returns false.
        /// </summary>
        private bool IsInParcel(pmcupal data)
        {
            if (string.IsNullOrEmpty(data.ETACRT_MP))
            {
                return true;
            }

            if ("PRE".Equals(data.ETACRT_MP) && string.IsNullOrEmpty(data.CENDEP_MP))
            {
                return true;
            }

            if ("ENC".Equals(data.ETACRT_MP) && string.IsNullOrEmpty(data.CENDEP_MP))
            {
                return true;
            }

            if ("END".Equals(data.ETACRT_MP) && string.IsNullOrEmpty(data.CENDEP_MP))
            {
                return true;
            }

            return false;
        }
        
        private async Task DoSyncActions(IList<PaletteSyncResult> result, IList<SyncAction> actions)
        {
            // A forbidden or unsupported action type adds a result for that action, and the
            // remaining items are still processed.
            if (actions == null)
            {
                return;
            }

            foreach (var pal in actions)
            {
                try
                {
                // Action types not listed in any case fall through the switch and are skipped
                // without adding a result.
                switch (pal.Action.ActionType)
                {
                    case "CRE":
                    case "MOD":
                    case "PES":
                    case "PRD":
                    case "FIN":
                    case "SUP":
                        throw new DataValidationException($"Le type d'action {pal.Action.ActionType} ne peut pas être soumis directement");
                    case "RED":
                    case "REC":
                    case "DEC":
                        throw new DataValidationException($"La synchronisation du type d'action {pal.Action.ActionType} n'est pas gérée");
                    case "PRE":
                    case "ENC":
                    case "END":
                        // CreateExpedition catches its own errors and adds its own result entries,
                        // so only the DataValidationException thrown by the switch reaches the
                        // catch below.
                        await this.CreateExpedition(result, pal);
                        break;
                    
                }
                }
                catch (DataValidationException e)
                {
                    result.Add(PaletteSyncResult.Create(pal.Action.PaletteIdentifier, e.Result));
                }
            }
        }

        /// <summary>
        /// Applies one expedition action to every palette it names, all within a single
        /// transaction, so one failing palette rolls back the whole expedition. The current
        /// variable tracks the palette being processed, so that an error is reported against it, or
        /// against a null identifier if the failure happens before the loop.
        /// </summary>
        private async Task CreateExpedition(IList<PaletteSyncResult> result, SyncAction action)
        {
            PaletteInfo? current = null;
            // The transaction opens before the empty-identifier return. That path rolls the
            // transaction back before leaving.
            await this.dal.Dal.OpenTransactionAsync();
            try
            {
                // Identifiers are resolved inside the try block, so a failed external-code lookup
                // becomes a result entry with a null palette identifier.
                IList<string> idtsPalettes = this.GetPaletteIdentifiers(action.Identifiers);
                if (idtsPalettes == null || idtsPalettes.Count == 0)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    return;
                }

                PaletteActionCreator worker = new PaletteActionCreator(dal, mediator);
                // On vérifie l'existence des palettes et on les verrouille (attente unitaire si verrouillées ailleurs)
                // Pas de lock sur les actions car l'ajout d'une action impacte directement la palette pour calculer l'état courant
                var list = await PaletteTools.GetAndLock(dal, idtsPalettes);
                IList<PaletteInfo> palettes = list
                    .MapList<pmcupal, PaletteInfo>();
                // A batch is created only when the action names two or more existing palettes.
                // With a single palette, the batch identifier is cleared instead.
                if (palettes.Count > 1)
                {
                    // Synchroniser les lots (SI il y a plus d'une palette dans le flux XML d'origine) 
                    PaletteBatchWorker bWorker = new PaletteBatchWorker(dal, mediator);
                    BatchPalettesInfo batch = new BatchPalettesInfo()
                    {
                        Year = year,
                        Center = action.Action.ArrivalCenter.HandleString(),
                        PalettesIdentifiers = idtsPalettes
                    };
                    var createdBatch = await bWorker.CreateBatch(batch, idtsPalettes);
                    action.Action.BatchIdentifier = createdBatch.Identifier;
                }
                else
                {
                    action.Action.BatchIdentifier = string.Empty;
                }

                // The same action object is reused for every palette, with PaletteIdentifier
                // overwritten on each pass, so the workers see one palette at a time.
                foreach (PaletteInfo palette in palettes)
                {
                    current = palette;
                    action.Action.PaletteIdentifier = palette.Identifier;
                    // The && operator binds tighter than ||, so this branch is taken for an empty
                    // state, for state CRE with any action, or for state PRE with an ENC or END
                    // action. For example, state PRE with a PRE action goes to the history branch.
                    if (string.IsNullOrEmpty(palette.CurrentState) ||
                        string.Equals(palette.CurrentState, "CRE") ||
                        string.Equals(palette.CurrentState, "PRE") &&
                        IsExpeditionAction(action.Action))
                    {
                        // Pour une expedition avec en e-mvt une création
                        // ou une pre-livraison on passe en
                        // Delivery
                        var create = await worker.CreateAction(year, palette.Identifier!, action.Action);
                    }
                    else
                    {
                        // Pour autre chose qu'avec une création ou une prélivaison
                        // on remplace l'etat courant par l'action recue
                        var create = await worker.AddActionInHistory( palette.Identifier!, action.Action);
                    }
                }

                // The commit happens only after every palette has been processed.
                await dal.Dal.CommitTransactionAsync();
            }
            catch (DataValidationException e)
            {
                await dal.Dal.RollbackTransactionAsync();
                result.Add(PaletteSyncResult.Create(current?.Identifier, e.Result));
            }
            catch (ValidationException e)
            {
                await dal.Dal.RollbackTransactionAsync();
                result.Add(PaletteSyncResult.Create(current?.Identifier, e.Message));
            }
            catch (Exception e)
            {
                await dal.Dal.RollbackTransactionAsync();
                result.Add(PaletteSyncResult.Create(current?.Identifier, e.Message));
            }
        }

        private bool IsExpeditionAction(PaletteActionInfo action)
        {
            return action.ActionType.IsOneOf("ENC", "END");
        }

        /// <summary>
        /// An explicit internal identifier takes priority. Otherwise, the external code is looked
        /// up in the map that was filled by this run's creation pass.
        /// </summary>
        private IList<string> GetPaletteIdentifiers(IList<PaletteIdentifier> idents)
        {
            IList<string> idtsPalettes = new List<string>();
            foreach (PaletteIdentifier id in idents)
            {
                if (!string.IsNullOrEmpty(id.Identifier))
                {
                    idtsPalettes.Add(id.Identifier);
                }
                else
                {
                    try
                    {
                        // The indexer throws KeyNotFoundException for an unknown code, including
                        // one whose creation failed, and this is turned into a ValidationException
                        // with a readable message.
                        idtsPalettes.Add(this.externalToIdentifier[id.ExternalCode]);
                    }
                    catch (KeyNotFoundException e)
                    {
                        throw new ValidationException("Impossible de trouver la palette avec le code externe " +
                                                      id.ExternalCode + " pour créer l'expédition");
                    }
                }
            }

            return idtsPalettes;
        }

        /// <summary>
        /// Criteria whose palette failed to be created are skipped silently: they produce no result
        /// entry.
        /// </summary>
        private async Task DoSyncCriteria(IList<PaletteSyncResult> result, IList<SyncCriterion> criteria)
        {
            if (criteria == null)
            {
                return;
            }

            foreach (var crit in criteria)
            {
                PaletteCriteriaWorker worker = new PaletteCriteriaWorker(dal);
                try
                {
                    // The skip check comes before the transaction is opened, so a skipped
                    // criterion needs no rollback.
                    if (this.IsOnError(crit.Identifiant))
                    {
                        continue;
                    }

                    await dal.Dal.OpenTransactionAsync();
                    await this.CreateCriteria(worker, crit);
                    await dal.Dal.CommitTransactionAsync();
                }
                catch (ValidationException e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(crit.Identifiant, e.Message));
                }
                catch (DataValidationException e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(crit.Identifiant, e.Result));
                }
                catch (Exception e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(crit.Identifiant, e.Message));
                }
            }
        }

        /// <summary>
        /// Only external codes are checked. An item addressed by an internal identifier is never
        /// treated as in error here.
        /// </summary>
        private bool IsOnError(PaletteIdentifier identifiant)
        {
            if (!string.IsNullOrEmpty(identifiant.ExternalCode) && this.errorExternal.Contains(identifiant.ExternalCode))
            {
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Resolves the palette from its internal identifier or from this run's external-code map.
        /// If neither gives a value, ident stays null and is passed to the lookup, whose null
        /// result throws the unknown-palette error.
        /// </summary>
        private async Task CreateCriteria(PaletteCriteriaWorker worker, SyncCriterion crit)
        {
            string? ident = null;
            if (!string.IsNullOrEmpty(crit.Identifiant.Identifier))
            {
                ident = crit.Identifiant.Identifier;
            }
            else
            {
                if (this.externalToIdentifier.ContainsKey(crit.Identifiant.ExternalCode))
                {
                    ident = this.externalToIdentifier[crit.Identifiant.ExternalCode];
                }
            }

            IPaletteManager pManager = ManagerFactory.GetManager<IPaletteManager>();
            pmcupal? data = await pManager.GetByCode(dal.Dal, new PalettePk() { Identifier = ident })
                .GetObjectAsync();
            if (data == null)
            {
                throw new DataValidationException("Palette inconnue pour l'identifiant " + ident);
            }

            // While the palette is in the parcel, the criteria go onto the current state.
            // Afterwards, they are written into the history at the given timestamp.
            if (this.IsInParcel(data))
            {
                // On ajoute au seul état courant
                await worker.CreateCriteria(year, ident, crit.Criteria);
            }
            else
            {
                // On ajoute à l'état précédent
                DateTime timestamp;
                // DateTime.MinValue is the default of an unset DateTime, so a criterion without a
                // timestamp is recorded at the local current time.
                if (!crit.Timestamp.Equals(DateTime.MinValue))
                {
                    timestamp = crit.Timestamp;
                }
                else
                {
                    timestamp = DateTime.Now;
                }

                await worker.AddCriteriaInHistory(year, ident, crit.Criteria, timestamp);
            }
        }

        /// <summary>
        /// Each deletion is a bare internal identifier, deleted on its own in a one-element list so
        /// that each deletion commits or rolls back alone.
        /// </summary>
        private async Task DoSyncDeletions(IList<PaletteSyncResult> result, IList<string> deletions)
        {
            PaletteDeleter worker = new PaletteDeleter(dal, mediator);
            foreach (string pal in deletions)
            {
                try
                {
                    await dal.Dal.OpenTransactionAsync();
                    // A ValidationException from the deleter has no dedicated catch here, so it is
                    // caught by the general Exception handler and recorded by its message.
                    await worker.Delete(year, new List<string>() { pal });
                    await dal.Dal.CommitTransactionAsync();
                }
                catch (DataValidationException e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(pal, e.Result));
                }
                catch (Exception e)
                {
                    await dal.Dal.RollbackTransactionAsync();
                    result.Add(PaletteSyncResult.Create(pal, e.Message));
                }
            }
        }
    }
}
