/*
 * Creates, updates and deletes input/output wine and must movements, and keeps the cistern, tank,
 * shipping-plan, claim and inventory data that depend on them in step. Create and Update share one
 * path: check write rights, complete the movement with derived totals and flags, validate it,
 * optionally mark the number as temporary, persist it, run Finalize, then notify the mediator.
 * Update locks and reloads the stored movement, merges its fixed fields into the incoming one,
 * deletes the old rows and recreates them under the same number. Delete loads the full movement,
 * validates the deletion, removes document, plan and criteria rows, then recomputes samples and
 * tank volumes in FinalizeDelete. Every helper works through the shared dal, and mediator requests
 * are sent only after all writes are done.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Id.Common.Exceptions.Data;
using Id.Common.Extensions.Collections;
using Id.Common.Text;
using Id.Common.Tools;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Tools.Date;
using Id.Common.Mapping;
using Id.Common.Query.Criteria;
using Id.Common.Text.Filter;
using System.Collections.Generic;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Planning;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Sample;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Center.PressCenter;
using Id.Cuverie.Info.Business.ClearWines;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Cistern;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Inventory;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Info.Business.Movement.InputOutput.Validator;
using Id.Cuverie.Info.Business.Movement.InputOutput.Internal;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Planning;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.InputOutput;
using Id.Cuverie.Model.Sample;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;
using BriroDor.Mapping;

namespace Id.Cuverie.Info.Business.Movement.InputOutput {

  /// <summary>
  /// Holds no per-call state except UseTemporaryMovement. Each public operation builds its own
  /// helpers on the shared dal, so two calls on one instance do not share caches or loaded data.
  /// </summary>
  public class IoMovementWorker {

    /// <summary>
    /// Passed to every helper and manager call: dal.Dal goes to entity managers, and dal.Tenant
    /// selects the module and application parameters.
    /// </summary>
    private IDalCuverie dal;

    /// <summary>
    /// Receives the created, updated and deleted requests, always after Finalize or FinalizeDelete
    /// has completed.
    /// </summary>
    private IMediator mediator;

    /// <summary>
    /// When true, HandleMovementNumber replaces the first character of the movement number with
    /// "X", for example "ABC123" becomes "XBC123". This runs after validation and before
    /// persistence, so a number must already be set by then.
    /// </summary>
    public bool UseTemporaryMovement { get; set; }

    public IoMovementWorker(IDalCuverie dal, IMediator mediator) {
      this.dal = dal;
      this.mediator = mediator;
    }

    /// <summary>
    /// The access option is derived from the number string before anything is loaded. The movements
    /// are then loaded by exact number, with child rows only when details is true.
    /// CheckMovementData throws when no header is found, so the final mapping only runs when at
    /// least one movement came back.
    /// </summary>
    public async Task<IoMovementInfo> GetByCode(string movementNumber, bool details = false) {
      var userContext = UserHelper.CreateUserContext();
      await new Authorization(dal).CheckAccessGranted(userContext.User, MovementHelper.GetOptionForMouvementKind(movementNumber));
      var options = new FindOptions();
      options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, movementNumber));

      var data = await ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal).LoadMovements(options, details);
      // A null result and an empty list both give a null header, and both end in
      // DataNotFoundException.
      var d = data?.FirstOrDefault()?.Header;
      await CheckMovementData(d, movementNumber);

      return MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, IoMovementInfo>(data.First());
    }

    /// <summary>
    /// Checks run in a fixed order: existence, then input/output kind, then site rights. Site
    /// rights are checked against the stored site, not against a site sent by a caller.
    /// </summary>
    private async Task CheckMovementData(mvtent data, string movementNumber) {
      if (data == null) {
        throw new DataNotFoundException();
      }

      if (!IoMovementHelper.IsIoMovement(data)) {
        throw new BriroDor.Base.InvalidDataException($"Le mouvement {movementNumber} n'est pas un mouvement d'E/S");
      }

      await new SiteRightsEvaluator(dal).CheckSiteAuthorized(data.CODSIT_SE);
    }

    /// <summary>
    /// The order matters. CompleteMovement fills the number kind, totals, flags and document number
    /// that the validator inspects. The temporary prefix is applied only after validation. Finalize
    /// receives the reloaded result with a null previous, so it records a creation. The access
    /// check runs on the NumberKind and Site exactly as the caller sent them.
    /// </summary>
    public async Task<IoMovementInfo> Create(IoMovementInfo movement) {
      await CheckWriteAccess(movement);
      await CompleteMovement(movement);
      await Validate(movement);
      HandleMovementNumber(movement);

      var result = await DoCreate(movement);

      await Finalize(result, null);
      await mediator.Send(new Mediatr.Requests.MovementCreatedRequest(result));

      return result;
    }

    /// <summary>
    /// The movementNumber argument is used only to find the stored movement. The number written
    /// back comes from previous through MergeMovement. Finalize gets previous, so history records a
    /// modification, and tanks from both the old and the new version are refreshed.
    /// </summary>
    public async Task Update(string movementNumber, IoMovementInfo movement) {
      await CheckWriteAccess(movement);

      var manager = ManagerFactory.GetManager<IMovementManager>();
      // The header is read with Lock, so the rows being replaced stay locked for the rest of the
      // update.
      var oldData = await manager.GetByCode(dal.Dal, new MovementPk {
        Identifier = movementNumber
      }).Lock().GetObjectAsync();
      await CheckMovementData(oldData, movementNumber);

      // The locked header is wrapped and its child data loaded, then mapped to the same info shape
      // the caller sent. MergeMovement and DoUpdate compare the incoming movement against this
      // mapped copy.
      var previousData = await manager.CreateMovementLoader(dal).WrapAndLoadData(oldData);
      var previous = MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, IoMovementInfo>(previousData);
      await CompleteMovement(movement, previous);
      await Validate(movement);
      HandleMovementNumber(movement);

      var result = await DoUpdate(movement, previous);

      await Finalize(result, previous);
      await mediator.Send(new Mediatr.Requests.MovementUpdatedRequest(result, previous));
    }

    /// <summary>
    /// Updates are done as delete then recreate. The stored movement rows are removed first. Marc
    /// criteria are then deleted for both the previous and the new presses, so DoCreate can insert
    /// the new criteria without meeting leftover rows.
    /// </summary>
    private async Task<IoMovementInfo> DoUpdate(IoMovementInfo movement, IoMovementInfo previous) {
      var deletionHandler = new MovementDeletionHandler(dal);
      IList<string> movementIds = new List<string> { movement.MovementNumber };
      await deletionHandler.DeleteMovements(movementIds, false);

      await DeleteCriteria(previous);
      await DeleteCriteria(movement);

      // The clear-wines module flag is read on every call from the tenant's module settings.
      var clearWinesModule = (await ModulesManager.GetInstance(dal.Tenant)).Modules.ClearWinesModule;

      // The companion clear-wines movement is removed only when the module is on and the stored
      // version had such a movement. CreateLineEmptyingTanks can create it again during Finalize.
      if (clearWinesModule && !string.IsNullOrEmpty(previous.ClearWinesMovement)) {
        movementIds = new List<string> { movement.ClearWinesMovement };
        await deletionHandler.DeleteMovements(movementIds, false);
      }

      return await DoCreate(movement);
    }

    /// <summary>
    /// GetByCode is called with details so that compartments, presses and criteria are loaded for
    /// the deleter and for DeleteCriteria. It also applies the read-access and site checks before
    /// the deletion-specific checks run.
    /// </summary>
    public async Task Delete(string movementNumber) {
      var movement = await GetByCode(movementNumber, true);
      await CheckDeletionAccess(movement);
      // When the header carries no operation code, the first compartment's operation is used
      // instead. DeleteAverageSample later looks up the analysis group from this code.
      if (movement.OperationCode == null) {
        movement.OperationCode = movement.CisternCompartments?.First().Operation;
      }
      await ValidateDeletion(movement);

      await DoDelete(movement);

      await FinalizeDelete(movement);
      await mediator.Send(new Mediatr.Requests.MovementDeletedRequest(movement));
    }

    /// <summary>
    /// The document is removed first, then the plan, then the marc criteria of the loaded presses.
    /// </summary>
    private async Task DoDelete(IoMovementInfo movement) {
      IoMovementDeleter deleter = new IoMovementDeleter(dal);
      await deleter.DeleteDocument(movement, true);
      await deleter.DeletePlan(movement);
      await DeleteCriteria(movement);
    }

    /// <summary>
    /// Builds one criterion per marc criterion from (year, marc number, press) and deletes them all
    /// with a single OR query. For example, two presses with one criterion each give
    /// Or(And(y1,m1,p1), And(y2,m2,p2)). If there are no presses or no criteria, nothing is
    /// deleted.
    /// </summary>
    private async Task DeleteCriteria(IoMovementInfo movement) {
      if (movement.Presses == null) {
        return;
      }

      IList<IQueryCriterion> criteria = new List<IQueryCriterion>();
      foreach (var press in movement.Presses) {
        if (press.MarcCriteria != null) {
          foreach (var criterion in press.MarcCriteria) {
            criteria.Add(Criteria.And(Criteria.Equals(CritrmFields.ANNEEV_PL, criterion.Marc.Year),
              Criteria.Equals(CritrmFields.NOMARC_MC, criterion.Marc.MarcNumber),
              Criteria.Equals(CritrmFields.CODTIE_TI, criterion.Marc.Press)));
          }
        }
      }

      if (criteria.Count == 0) {
        return;
      }

      var options = new FindOptions();
      options.AddCriterion(Criteria.Or(criteria));
      await ManagerFactory.GetManager<IMarcQualityCriteriaManager>().DeleteAllAsync(dal.Dal, options);
    }

    /// <summary>
    /// Needs modification rights for the option tied to the number kind's description, plus rights
    /// on the movement's site. Either check fails before anything is written.
    /// </summary>
    private async Task CheckWriteAccess(IoMovementInfo movement) {
      var userContext = UserHelper.CreateUserContext();
      await new Authorization(dal).
        CheckModificationGranted(userContext.User, MovementHelper.GetOptionForMouvementKind(movement.NumberKind.Description()));
      await new SiteRightsEvaluator(dal).CheckSiteAuthorized(movement.Site);
    }

    /// <summary>
    /// Same shape as CheckWriteAccess, but checks deletion rights. It runs on the stored movement
    /// loaded by Delete.
    /// </summary>
    private async Task CheckDeletionAccess(IoMovementInfo movement) {
      var userContext = UserHelper.CreateUserContext();
      await new Authorization(dal).
        CheckDeletionGranted(userContext.User, MovementHelper.GetOptionForMouvementKind(movement.NumberKind.Description()));
      await new SiteRightsEvaluator(dal).CheckSiteAuthorized(movement.Site);
    }

    /// <summary>
    /// Turns the caller's movement into the stored form. It merges the stored fields, resolves the
    /// operation and its analysis group, recomputes volumes and flags from the compartments,
    /// updates the destination choice, normalizes the weight flag, assigns a number on creation,
    /// and computes the tank final volumes. On update, previous is the stored copy. On creation it
    /// is null.
    /// </summary>
    private async Task CompleteMovement(IoMovementInfo movement, IoMovementInfo previous = null) {
      // The merge runs first so that the number, kind and number kind from the stored movement are
      // in place before the operation code and document number are resolved.
      MergeMovement(movement, previous);
      if (previous == null) {
        SetNumberKind(movement);
      }

      // On update, the operation always comes from the stored first compartment. On creation, it
      // comes from the caller or from OperationFinder.
      movement.OperationCode = await GetOperationCode(movement, previous);
      var operation = await new OperationWorker(dal).GetByCode(new OperationKey {
        Code = movement.OperationCode
      });
      // The analysis group code is read from the operation's "OXX"/"CODANA_AG" parameter. When it
      // is empty, sampleGroup stays null and WithAnalysis remains true for every compartment.
      var analysisGroupCode = await new OperationHelper(dal).GetStringParameter(operation, "OXX", "CODANA_AG");
      SampleGroupInfo sampleGroup = null;
      if (!string.IsNullOrEmpty(analysisGroupCode)) {
        var handler = new SampleGroupHandler(dal) {
          Details = true
        };
        sampleGroup = await handler.GetByCode(new SampleTypeGroupKey() { Code = analysisGroupCode });
      }

      movement.Label =
        movement.MovementKind == IoMovementKind.ShippingPlan
            ? "Plan de chargement"
            : operation.Label;

      // Presses P1 and P2 give ThirdsList "P1~P2" and Grouping true. A single press gives Grouping
      // false.
      movement.ThirdsList = string.Join('~', movement.Presses.Select(p => p.Third));
      movement.Grouping = movement.Presses.Count > 1;
      // These flags are reset before the loop. The loop only moves them one way: NoComposition can
      // only become true, and WithDestination and WithAnalysis can only become false.
      movement.IsTakenOff = true;
      movement.Volume = decimal.Zero;
      movement.NoComposition = false;
      movement.WithDestination = true;
      movement.WithAnalysis = true;

      // Compartments that have neither endings nor composition lines are dropped. They contribute
      // no volume and are not persisted.
      movement.CisternCompartments = movement.CisternCompartments.Where(c => (c.Endings != null && c.Endings.Any()) ||
        (c.Composition != null && c.Composition.Any())).ToList();
      // Accumulates volume per press third across all compartments. The result is copied onto the
      // matching presses after the loop.
      IDictionary<string, decimal> pressVolume = new Dictionary<string, decimal>();
      foreach (var end in movement.CisternCompartments) {
        end.Operation = operation.Code;
        // With composition lines, the compartment volume is their sum, and each line is credited
        // to its own third. For example, (P1,100) and (P2,50) give a compartment volume of 150,
        // with P1 at 100 and P2 at 50.
        if (end.Composition != null) {
          end.Volume = decimal.Zero;
          foreach (var comp in end.Composition) {
            end.Volume += comp.Volume;
            if (pressVolume.ContainsKey(comp.Third)) {
              pressVolume[comp.Third] += comp.Volume;
            } else {
              pressVolume.Add(comp.Third, comp.Volume);
            }
          }

          // A single composition line without a vineyard is enough to set NoComposition for the
          // whole movement.
          if (end.Composition.Any(c => string.IsNullOrEmpty(c.Vineyard))) {
            movement.NoComposition = true;
          }
        } else {
          // Without composition, the volume is the sum of the endings' transferred volumes, and
          // all of it is credited to the first press. For example, endings of 30 and 20 give 50 to
          // that press. Any non-zero volume here sets NoComposition.
          end.Volume = end.Endings?.Sum(e => e.TransferedVolume) ?? decimal.Zero;
          var pressCode = movement.Presses.FirstOrDefault()?.Third;
          if (pressCode != null) {
            if (pressVolume.ContainsKey(pressCode)) {
              pressVolume[pressCode] += end.Volume;
            } else {
              pressVolume.Add(pressCode, end.Volume);
            }
          }

          if (end.Volume != decimal.Zero) {
            movement.NoComposition = true;
          }
        }

        movement.Volume += end.Volume;
        // One ending without a code is enough to clear WithDestination for the whole movement.
        if (end?.Endings?.Any(e => string.IsNullOrEmpty(e.Code)) ?? false) {
          movement.WithDestination = false;
        }

        // Once WithAnalysis is false, the remaining compartments are not checked. With no sample
        // group, the check never runs.
        if (movement.WithAnalysis && sampleGroup != null) {
          if (!await CheckAnalysis(movement, end.Analysis, sampleGroup)) {
            movement.WithAnalysis = false;
          }
        }
      }

      // Runs after volumes and flags are final, because it receives the completed movement.
      await new ChoiceDestinationHandler(dal).UpdateChoice(movement);

      // Presses that have no entry in pressVolume keep whatever Volume the caller sent.
      foreach (var presse in movement.Presses) {
        if (pressVolume.TryGetValue(presse.Third, out var vol)) {
          presse.Volume = vol;
        }
      }

      // Any weight flag other than "A", "D" or "F", including null, is replaced by "A" with a
      // weight of 0. On update, this applies to the flag copied from the stored movement.
      if (!("A".Equals(movement.WeightFlag) || "D".Equals(movement.WeightFlag) || "F".Equals(movement.WeightFlag))) {
        movement.WeightFlag = "A";
        movement.Weight = 0;
      }

      // A document number is generated only on creation. Updates keep the stored number set by
      // MergeMovement.
      if (previous == null) {
        await CreateDocumentNumber(movement);
      }

      // This runs last because the tank lookup is given the movement number and the final volumes
      // of the completed compartments.
      await ComputeTankVolumes(movement);
    }

    /// <summary>
    /// ShippingPlan uses the MustEntry number type. Any other kind not listed throws
    /// ArgumentOutOfRangeException before a number is generated.
    /// </summary>
    private void SetNumberKind(IoMovementInfo movement) {
      movement.NumberKind = movement.MovementKind switch {
        IoMovementKind.MustEntry => IoMovementNumberType.MustEntry,
        IoMovementKind.WineEntry => IoMovementNumberType.WineEntry,
        IoMovementKind.WineOutlet => IoMovementNumberType.WineOutlet,
        IoMovementKind.MustOutlet => IoMovementNumberType.MustOutlet,
        IoMovementKind.BelonUnloading => IoMovementNumberType.BelonUnloading,
        IoMovementKind.ShippingPlan => IoMovementNumberType.MustEntry,
        _ => throw new ArgumentOutOfRangeException(nameof(movement.MovementKind), movement.MovementKind, null)
      };
    }

    /// <summary>
    /// Copies the fields an update must not change from the stored movement: number, kinds, weight,
    /// press center data, edited-document flags, work order and arrival data, and the inventory
    /// update flags. The planned instant is copied only when the caller left it empty. Press-level
    /// planning data is matched by Third. Presses new to the update keep what the caller sent.
    /// </summary>
    private void MergeMovement(IoMovementInfo movement, IoMovementInfo previous) {
      if (previous == null) {
        return;
      }

      movement.MovementNumber = previous.MovementNumber;
      movement.MovementKind = previous.MovementKind;
      movement.NumberKind = previous.NumberKind;

      movement.WeightFlag = previous.WeightFlag;
      movement.Weight = previous.Weight;
      movement.PressCenterFlag = previous.PressCenterFlag;
      movement.PressCenterNumber = previous.PressCenterNumber;
      movement.EditedDocument = previous.EditedDocument;
      movement.EditedLabel = previous.EditedLabel;
      movement.EditedPumpingBill = previous.EditedPumpingBill;
      if (!movement.PlannedInstant.HasValue) {
        movement.PlannedInstant = previous.PlannedInstant;
      }

      movement.WorkOrderStatus = previous.WorkOrderStatus;
      movement.WorkOrderTransferInstant = previous.WorkOrderTransferInstant;
      movement.ArrivalInstant = previous.ArrivalInstant;
      movement.CisternArrivalInstant = previous.CisternArrivalInstant;

      // Keeping these flags from the stored movement lets UpdateReservations skip inventory work
      // that an earlier save has already done.
      movement.UpdateAdminVolume = previous.UpdateAdminVolume;
      movement.UpdateReservedVolume = previous.UpdateReservedVolume;

      foreach (var press in movement.Presses) {
        var pr = previous.Presses?.FirstOrDefault(p => p.Third.Equals(press.Third));
        if (pr != null) {
          press.PlannedInstant = pr.PlannedInstant;
          press.Distance = pr.Distance;
          press.Observations = pr.Observations;
          press.SampleObservations = pr.SampleObservations;
          press.TravelTime = pr.TravelTime;
        }
      }

      // Analysis values are taken from the stored compartments only when the caller asks for it.
      // Otherwise the incoming analysis replaces them.
      if (movement.KeepPreviousSamples) {
        CopySamples(movement, previous);
      }
    }

    /// <summary>
    /// Matches compartments by CompartmentNumber. A compartment with no stored counterpart keeps
    /// its incoming analysis. This runs before CompleteMovement drops empty compartments, so it
    /// sees every incoming compartment.
    /// </summary>
    private void CopySamples(IoMovementInfo movement, IoMovementInfo previous) {
      foreach (var compartment in movement.CisternCompartments) {
        var prevCompartment = previous.CisternCompartments
          .Where(c => c.CompartmentNumber == compartment.CompartmentNumber).FirstOrDefault();
        if (prevCompartment != null) {
          compartment.Analysis = prevCompartment.Analysis;
        }
      }
    }

    /// <summary>
    /// Returns whether a compartment's samples satisfy the analysis rule for the tenant. A null
    /// sample list always fails. With the first specific, every analysis definition of the group
    /// must have a filled value. With the second specific and an entry number type, only analysis
    /// types labelled "PH" (case-insensitive) are required. Otherwise, any single filled value is
    /// enough.
    /// </summary>
    private async Task<bool> CheckAnalysis(IoMovementInfo movement, IList<IoMovementSampleInfo> analysis, SampleGroupInfo sampleGroup) {
      if (analysis == null) {
        return false;
      }

      var parameters = await ModulesManager.GetInstance(dal.Tenant);
      IList<string> analysisDefinitions = null;

      if (parameters.HasSpecific("BRISAVEL")) {
        analysisDefinitions = sampleGroup.AnalysisDefinitions.Select(st => st.Code).ToList();
      } else if (parameters.HasSpecific("CVC") && movement.NumberKind.IsOneOf(IoMovementNumberType.MustEntry,
        IoMovementNumberType.WineEntry)) {
        analysisDefinitions = sampleGroup.AnalysisTypes.Where(st => st.Label.Equals("PH", StringComparison.InvariantCultureIgnoreCase))
          .Select(st => st.Code).ToList();
      } else {
        return analysis.Any(s => !string.IsNullOrEmpty(s.SampleValue));
      }

      // An empty list of required codes counts as satisfied, so a group with no matching
      // definitions never clears WithAnalysis.
      if (analysisDefinitions.Count == 0) {
        return true;
      }

      // Each required code must have a sample with a non-empty value. For example, if "PH" is
      // required and its value is blank, the method returns false even when other samples are
      // filled.
      foreach (var sample in analysisDefinitions) {
        var value = analysis.FirstOrDefault(s => s.SampleCode.Equals(sample));
        if (value == null || string.IsNullOrEmpty(value.SampleValue)) {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// When the press center is active and this is a wine entry, the number is built from the
    /// number kind's description, the parameter year, the site's CPRICP_SE and the site counter
    /// padded to four digits. For example, a counter of 41 becomes 42 and is written as "0042".
    /// Otherwise, MovementCounter issues the next id for the description and year.
    /// </summary>
    private async Task CreateDocumentNumber(IoMovementInfo movement) {
      var context = UserHelper.CreateUserContext();
      var pressCenterParameters = await context.Parameters.GetPressCenterParameters();
      if (pressCenterParameters.IsActive && movement.NumberKind == IoMovementNumberType.WineEntry) {
        var siteManager = ManagerFactory.GetManager<ISiteManager>();
        // The press-center site row is read with Lock, and the counter is incremented and saved on
        // that locked row before it is used in the number.
        var site = await siteManager.GetByCode(dal.Dal, new SitePk() { Code = pressCenterParameters.Site }).Lock().GetObjectAsync();
        site.CPRCPT_SE++;
        await siteManager.UpdateAsync(dal.Dal, site);

        var year = await ParametersHandler.GetInstance(dal.Tenant).GetYear();
        movement.MovementNumber = movement.NumberKind.Description() + year + site.CPRICP_SE + site.CPRCPT_SE.ToString("0000");
      } else {
        // The movement's own year takes precedence. The parameter year is used only when the
        // movement year is null or empty.
        var year = movement.Year;
        if (string.IsNullOrEmpty(year)) {
          year = await ParametersHandler.GetInstance(dal.Tenant).GetYear();
        }

        var counter = new MovementCounter(dal);
        movement.MovementNumber = await counter.GetNextId(movement.NumberKind.Description(), year);
      }
    }

    private void HandleMovementNumber(IoMovementInfo movement) {
      if (UseTemporaryMovement) {
        movement.MovementNumber = "X" + movement.MovementNumber.Substring(1);
      }
    }

    /// <summary>
    /// Sets FinalVolume on every ending that has a tank code, using a running balance per tank. The
    /// balance starts from the tank's stored volume, either over all movements or over valid ones
    /// depending on the parameter. Inputs add the transferred volume and outputs subtract it. For
    /// example, a stored 1000 with input endings of 200 and 300 on the same tank gives 1200, then
    /// 1500.
    /// </summary>
    private async Task ComputeTankVolumes(IoMovementInfo movement) {
      var tankInfosCache = new Cache<string, WineTankInformations>();
      // Tank information is loaded once per tank code. A movement that is not valid is evaluated
      // at 23:59:59 on its movement day. A valid one is evaluated at its exact instant. The
      // movement's own number is passed to the lookup.
      tankInfosCache.OnMiss = async (key) => {
        var instant = movement.Valid ? movement.MovementInstant :
          new DateTime(movement.MovementInstant.Year, movement.MovementInstant.Month, movement.MovementInstant.Day, 23, 59, 59);
        IList<string> movementId = new List<string>();
        movementId.Add(movement.MovementNumber);
        var tankInfo = new WineTankInformationsProvider(dal);
        return await tankInfo.GetInformationsAtDate(key, instant, movementId);
      };
      ApplicationParameters parameters = ParametersHandler.GetInstance(dal.Tenant);
      IDictionary<string, decimal> tanksVolumes = new Dictionary<string, decimal>();
      var input = movement.MovementKind.IsInput();
      foreach (var compartment in movement.CisternCompartments) {
        if (compartment.Endings != null) {
          foreach (var end in compartment.Endings) {
            if (!string.IsNullOrEmpty(end.Code)) {
              var infos = await tankInfosCache.Get(end.Code);
              var total = await parameters.WithNonValidVolumes() ? infos.VolumeAllMovements : infos.VolumeValidMovements;
              // The second and later endings on the same tank continue from the previous ending's
              // balance, not from the stored total.
              var currentVol = tanksVolumes.ContainsKey(end.Code) ? tanksVolumes[end.Code] : total;

              if (input) {
                currentVol += end.TransferedVolume;
              } else {
                currentVol -= end.TransferedVolume;
              }

              tanksVolumes[end.Code] = currentVol;
              end.FinalVolume = currentVol;
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs the input/output validator on the completed movement and throws DataValidationException
    /// carrying the full result when any rule fails.
    /// </summary>
    private async Task Validate(IoMovementInfo movement) {
      var validator = new IoMovementInfoValidator(dal);
      var result = new ValidationResult();
      await validator.Validate(movement, result);
      if (!result.IsValid) {
        throw new DataValidationException(result);
      }
    }

    /// <summary>
    /// Same pattern as Validate, but the deletion validator is also constructed with the movement
    /// itself.
    /// </summary>
    private async Task ValidateDeletion(IoMovementInfo movement) {
      var validator = new IoMovementDeletionValidator(dal, movement);
      var result = new ValidationResult();
      await validator.Validate(movement, result);
      if (!result.IsValid) {
        throw new DataValidationException(result);
      }
    }

    /// <summary>
    /// Maps the movement to entity rows and inserts the header first. Each operation's children
    /// follow, then the press rows and the marc criteria. Finally the movement is reloaded by
    /// number with details, so callers and Finalize work on stored values rather than the input
    /// object.
    /// </summary>
    private async Task<IoMovementInfo> DoCreate(IoMovementInfo movement) {
      var data = MapperFacade.Map<IoMovementInfo, Data.Entities.Manager.Movement.MovementData>(movement, new DalMappingContext(dal.Dal));
      var headerManager = ManagerFactory.GetManager<IMovementManager>();
      await headerManager.CreateAsync(dal.Dal, data.Header);
      if (data.Operations != null) {
        var operationManager = ManagerFactory.GetManager<IMovementOperationManager>();
        var compartmentManager = ManagerFactory.GetManager<IMovementCompartmentManager>();
        var lineManager = ManagerFactory.GetManager<IMovementLineManager>();
        var sampleManager = ManagerFactory.GetManager<IMovementSampleManager>();
        var locationManager = ManagerFactory.GetManager<IMovementLocationHelperManager>();
        var oenoProductAddingManager = ManagerFactory.GetManager<IMovementOenologicalProductAddingManager>();
        // For each operation, the operation row is written before its composition, lines, samples,
        // preassignments and oenological product additions.
        foreach (var op in data.Operations) {
          await operationManager.CreateAsync(dal.Dal, op.Operation);
          await compartmentManager.CreateAllAsync(dal.Dal, op.Composition);
          await lineManager.CreateAllAsync(dal.Dal, op.Lines);
          await sampleManager.CreateAllAsync(dal.Dal, op.Samples);
          await locationManager.CreateAllAsync(dal.Dal, op.Preassignments);
          await oenoProductAddingManager.CreateAllAsync(dal.Dal, op.OenologicalProductAddings);
        }
      }

      if (data.Presses != null) {
        var manager = ManagerFactory.GetManager<IMovementPressManager>();
        await manager.CreateAllAsync(dal.Dal, data.Presses.Select(p => p.Press).ToList());
      }

      if (data.MarcCriteria != null) {
        await ManagerFactory.GetManager<IMarcQualityCriteriaManager>().
          CreateAllAsync(dal.Dal, data.MarcCriteria);
      }

      var options = new FindOptions();
      options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, movement.MovementNumber));
      return MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, IoMovementInfo>((await headerManager.CreateMovementLoader(dal).LoadMovements(options, true)).FirstOrDefault());
    }

    /// <summary>
    /// On update, the first compartment of the stored movement decides the operation. On creation,
    /// a caller-supplied code is used, and auto-detection runs only when none was given.
    /// </summary>
    private async Task<string> GetOperationCode(IoMovementInfo movement, IoMovementInfo previous) {
      if (previous != null) {
        return previous.CisternCompartments.First().Operation;
      }
      return movement.OperationCode ?? await new OperationFinder(dal).AutoDetectOperationCode(movement);
    }

    /// <summary>
    /// Applies the side effects of a saved movement in a fixed order: driver on the cistern,
    /// shipping plan, history, claim anomalies, reservations, tank information, samples, the
    /// clear-wines emptying movement, and oenological product batches. A null previous means a
    /// creation.
    /// </summary>
    private async Task Finalize(IoMovementInfo movement, IoMovementInfo previous) {
      var creation = previous == null;
      var parameters = await ModulesManager.GetInstance(dal.Tenant);
      // For RALVATIX and VCP, on creation only, the movement's driver is stored on the cistern for
      // every kind except wine entry and loading plan.
      if (creation && parameters.Specific.IsOneOf("RALVATIX", "VCP")) {
        if (movement.MovementKind == IoMovementKind.MustEntry ||
            movement.MovementKind == IoMovementKind.WineOutlet ||
            movement.MovementKind == IoMovementKind.MustOutlet ||
            movement.MovementKind == IoMovementKind.BelonUnloading) {
          // If the cistern code matches no row, the driver is not stored and finalization
          // continues.
          var cisternManager = ManagerFactory.GetManager<ICisternManager>();
          var cistern = await cisternManager.GetByCode(dal.Dal, new CisternPk() { Code = movement.Cistern }).GetObjectAsync();
          if (cistern != null) {
            cistern.CODCHA_CF = movement.Driver;
            await cisternManager.UpdateAsync(dal.Dal, cistern);
          }
        }
      }

      // Runs before CreateLineEmptyingTanks, which reads the same shipping-plan lines afterwards.
      await UpdateShippingPlan(movement);
      var historyHdl = new MovementHistoryHandler(dal);
      await historyHdl.AddHistory(movement.MovementNumber, DateTime.Now, creation ? MovementAction.Creation : MovementAction.Modification);
      await CreateClaimAnomalies(movement);
      await UpdateReservations(movement);
      // Passing previous makes tanks that appear only in the old version of an update get
      // refreshed as well.
      await UpdateTanksInformations(movement, previous);
      var sampleHandler = new MovementSampleHandler(dal);
      await sampleHandler.UpdateMovementSamples(movement.MovementNumber);
      await CreateLineEmptyingTanks(movement);

      IoOenologicalProductBatchUpdater updater = new IoOenologicalProductBatchUpdater(dal);
      await updater.UpdateBatches(movement);
    }

    /// <summary>
    /// Average samples, tank volumes and press center volumes are recomputed after the rows are
    /// gone. With the MC specific, the movement's S memos are marked TRA.
    /// </summary>
    private async Task FinalizeDelete(IoMovementInfo movement) {
      // Uses the OperationCode that Delete filled in, to find the analysis group before
      // recomputing the samples.
      await DeleteAverageSample(movement);
      await UpdateTanksInformations(movement);
      await PressingCenterSaveEnd(movement);
      var module = await ModulesManager.GetInstance(dal.Tenant);
      var historyHdl = new MovementHistoryHandler(dal);
      await historyHdl.AddHistory(movement.MovementNumber, DateTime.Now, MovementAction.Deletion);
      // The memo update uses an exact, case-sensitive comparison of the tenant's specific code.
      if (module.Specific.Equals("MC")) {
        var memoManager = ManagerFactory.GetManager<IMemoManager>();
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(MemoFields.NUMMVT_ME, movement.MovementNumber));
        options.AddCriterion(Criteria.Equals(MemoFields.TYPMEM_ME, "S"));
        var setBuilder = memoManager.CreateSetPropertyBuilder();
        setBuilder.SetProperty(m => m.STATUT_ME, "TRA");
        await memoManager.UpdateAllAsync(dal.Dal, options, setBuilder);
      }
    }

    /// <summary>
    /// Does nothing unless the press center is active. For each tank/product pair of the movement,
    /// the final volume is recomputed only on tanks whose BELOND_CU is "D" and ACTIVE_CU is "O".
    /// </summary>
    private async Task PressingCenterSaveEnd(IoMovementInfo movement) {
      var context = UserHelper.CreateUserContext();
      var pressCenterParameters = await context.Parameters.GetPressCenterParameters();
      if (pressCenterParameters.IsActive) {
        var movementTanks = IoMovementHelper.GetCoupleTankProduct(movement);
        var tankVolumeUpdater = new TankVolumeUpdater(dal);
        foreach (var couple in movementTanks) {
          var tankContext = new TankContext(dal, couple.Item1);
          var tank = await tankContext.GetWineTank();
          if (tank.BELOND_CU == "D" && tank.ACTIVE_CU == "O") {
            var product = await tankContext.GetProduct();
            await tankVolumeUpdater.UpdateFinalVolume(tankContext, product);
          }
        }
      }
    }

    /// <summary>
    /// Recomputes the must samples for each tank/product pair, using the analysis group from the
    /// operation's "OXX"/"CODANA_AG" parameter, the movement year and the movement instant.
    /// </summary>
    private async Task DeleteAverageSample(IoMovementInfo movement) {
      var movementTanks = IoMovementHelper.GetCoupleTankProduct(movement);
      var mustAnalysisHandler = new MustAnalysisHandler(dal);
      var ope = await new OperationWorker(dal).GetByCode(new OperationKey() { Code = movement.OperationCode });
      var helper = new OperationHelper(dal);
      var group = await helper.GetStringParameter(ope, "OXX", "CODANA_AG");
      foreach (var couple in movementTanks) {
        await mustAnalysisHandler.ComputeMustSamples(couple.Item1, couple.Item2, group, movement.Year, movement.MovementInstant);
      }
    }

    /// <summary>
    /// Only shipping-plan movements are handled. Among their number kinds, MustEntry and MustOutlet
    /// have a branch. Any other number kind leaves the plan untouched.
    /// </summary>
    private async Task UpdateShippingPlan(IoMovementInfo movement) {
      if (movement.MovementKind != IoMovementKind.ShippingPlan) {
        return;
      }

      switch (movement.NumberKind) {
        case IoMovementNumberType.MustEntry:
          await UpdateShippingPlanForMustEntry(movement);
          break;
        case IoMovementNumberType.MustOutlet:
          await UpdateShippingPlanForWineEntry(movement);
          break;
      }
    }

    /// <summary>
    /// For each plan line, commitments are updated once as Output with the line as stored, and
    /// again as Input after the line takes the movement's press center flag, cistern and grouping.
    /// The line is also marked as removed. Distinct (third, marc) pairs get one situation update
    /// each, and distinct (third, date-time) pairs get one grouping update each.
    /// </summary>
    private async Task UpdateShippingPlanForMustEntry(IoMovementInfo movement) {
      var shippingPlanLines = await GetShippingPlanLines(movement);
      var shippingPlanIdents = new HashSet<(string, string)>();
      var shippingPlanGroups = new HashSet<(string, DateTime)>();
      var commitmentHandler = new CommitmentHandler(dal.Dal);
      foreach (var line in shippingPlanLines) {
        shippingPlanIdents.Add((line.CODTIE_TI, line.NOMARC_PL));
        shippingPlanGroups.Add((line.CODTIE_TI, MappingTools.MakeDateTime(line.DATENL_PL, line.HEUENL_PL).Value));
        await commitmentHandler.UpdateCommitment(line, InputOutputKind.Output);
        line.ENLEVE_PV = MappingTools.BoolToString(true);
        line.CPRTOP_MV = MappingTools.HandleString(movement.PressCenterFlag);
        line.CODCIT_CI = MappingTools.HandleString(movement.Cistern);
        line.PREGRP_MV = MappingTools.BoolToString(movement.Grouping);
        await commitmentHandler.UpdateCommitment(line, InputOutputKind.Input);
      }

      // All modified plan lines are written in one call before the weighing-call updates run.
      await ManagerFactory.GetManager<IRemovalRequestManager>().UpdateAllAsync(dal.Dal, shippingPlanLines);
      var weighingCallHandler = new WeighingCallHandler(dal);
      foreach (var ident in shippingPlanIdents) {
        await weighingCallHandler.UpdateSituation(ident.Item1, ident.Item2);
      }

      foreach (var group in shippingPlanGroups) {
        await weighingCallHandler.UpdateGrouping(group.Item1, MappingTools.ToDateString(group.Item2));
      }
    }

    /// <summary>
    /// Follows the same per-line steps as the must-entry variant, but uses CommitmentUpdater and
    /// refreshes only the weighing-call grouping, not the per-marc situation.
    /// </summary>
    private async Task UpdateShippingPlanForWineEntry(IoMovementInfo movement) {
      var shippingPlanLines = await GetShippingPlanLines(movement);

      var shippingPlanGroups = new HashSet<(string, DateTime)>();
      var commitmentUpdater = new CommitmentUpdater(dal);
      foreach (var line in shippingPlanLines) {
        shippingPlanGroups.Add((line.CODTIE_TI, MappingTools.MakeDateTime(line.DATENL_PL, line.HEUENL_PL).Value));
        await commitmentUpdater.UpdateCommitments(line, InputOutputKind.Output);
        line.ENLEVE_PV = MappingTools.BoolToString(true);
        line.CPRTOP_MV = MappingTools.HandleString(movement.PressCenterFlag);
        line.CODCIT_CI = MappingTools.HandleString(movement.Cistern);
        line.PREGRP_MV = MappingTools.BoolToString(movement.Grouping);
        await commitmentUpdater.UpdateCommitments(line, InputOutputKind.Input);
      }

      await ManagerFactory.GetManager<IRemovalRequestManager>().UpdateAllAsync(dal.Dal, shippingPlanLines);
      var weighingCallHandler = new WeighingCallHandler(dal);
      foreach (var group in shippingPlanGroups) {
        await weighingCallHandler.UpdateGrouping(group.Item1, MappingTools.ToDateString(group.Item2));
      }
    }

    /// <summary>
    /// Returns the removal-request lines of the movement, ordered by movement number and then
    /// NUMREG_PV.
    /// </summary>
    private async Task<IList<plande>> GetShippingPlanLines(IoMovementInfo movement) {
      var applicationPlanManager = ManagerFactory.GetManager<IRemovalRequestManager>();
      var options = new FindOptions();
      options.AddCriterion(Criteria.Equals(PlandeFields.NUMMVT_MV, movement.MovementNumber));
      options.AddToOrderBy(PlandeFields.NUMMVT_MV, PlandeFields.NUMREG_PV);
      return await applicationPlanManager.GetAllAsync(dal.Dal, options);
    }

    /// <summary>
    /// Does nothing when the site does not handle claims. Only compartments with a positive volume
    /// and endings are compared. The compartment side is "B" with its origin/destination for wine
    /// entries, otherwise "C" with a two-digit compartment number (3 becomes "03"). Each tank
    /// ending is a "K" side. For inputs the compartment is the source, and for outputs it is the
    /// destination.
    /// </summary>
    private async Task CreateClaimAnomalies(IoMovementInfo movement) {
      var claimHelper = new ClaimHelper(dal);
      if (!await claimHelper.ClaimHandled(movement.Site)) {
        return;
      }

      var siteManager = ManagerFactory.GetManager<ISiteManager>();
      var site = await siteManager.GetByCode(dal.Dal, new SitePk() { Code = movement.Site }).GetObjectAsync();
      var input = movement.MovementKind.IsInput();
      var anomalies = new List<revanom>();
      foreach (var comp in movement.CisternCompartments) {
        if (comp.Volume > decimal.Zero && comp.Endings != null) {
          var compClaim = new ClaimEnding() {
            LineType = movement.MovementKind == IoMovementKind.WineEntry ? "B" : "C",
            EntityCode = movement.MovementKind == IoMovementKind.WineEntry ? comp.OriginDestination : comp.CompartmentNumber.ToString("00"),
            Product = null,
            Claim = await claimHelper.GetClaim(comp.Claim)
          };

          foreach (var end in comp.Endings) {
            var productClaim = await claimHelper.GetProductClaim(end.Product);

            var currentClaim = new ClaimEnding() {
              LineType = "K",
              EntityCode = end.Code,
              Product = end.Product,
              Claim = await claimHelper.GetClaim(productClaim)
            };

            if (input) {
              await CheckClaim(movement, anomalies, site, compClaim, currentClaim);
            } else {
              await CheckClaim(movement, anomalies, site, currentClaim, compClaim);
            }
          }
        }
      }

      // All anomalies found are inserted in one call, and only if there is at least one.
      if (anomalies.Count > 0) {
        await ManagerFactory.GetManager<IProductClaimAnomalyManager>().CreateAllAsync(dal.Dal, anomalies);
      }
    }

    /// <summary>
    /// Compares the claims of a source and a destination side and may add anomalies or throw. A
    /// claim that is lost in the destination is recorded unless a press-center exemption applies. A
    /// claim that appears only in the destination throws. Differing claims where the destination
    /// type is 1 can add up to two anomalies, one for the bio rule and one for the limits rule.
    /// </summary>
    private async Task CheckClaim(IoMovementInfo movement, IList<revanom> anomalies, site site, ClaimEnding source, ClaimEnding destination) {
      if (!string.IsNullOrEmpty(source.Claim?.CODREV_RV)) {
        if (string.IsNullOrEmpty(destination.Claim?.CODREV_RV)) {
          var parameters = await ParametersHandler.GetInstance(dal.Tenant).GetPressCenterParameters(site.CODSIT_SE);
          var carry = true;
          // The exemption needs the site's MSGCTL_SE to be true, the press center to be active,
          // and a destination product equal to the configured muds or rebeches product.
          if (MappingTools.StringToBool(site.MSGCTL_SE) && parameters.IsActive) {
            if (destination.Product != null && (destination.Product.Equals(parameters.MudsProduct) || destination.Product.Equals(parameters.RebechesProduct))) {
              carry = false;
            }
          }

          if (carry) {
            anomalies.Add(CreateAnomaly(movement, source, destination));
          }
        }
      }

      // This throw aborts Finalize after the movement rows and the history entry have already been
      // written in this call.
      if (string.IsNullOrEmpty(source.Claim?.CODREV_RV)) {
        if (!string.IsNullOrEmpty(destination.Claim?.CODREV_RV)) {
          throw new DataValidationException("claim in source but not in target");
        }
      }

      if (!string.IsNullOrEmpty(source.Claim?.CODREV_RV)) {
        if (!string.IsNullOrEmpty(destination.Claim?.CODREV_RV)) {
          if (!string.Equals(source.Claim?.CODREV_RV, destination.Claim?.CODREV_RV) && destination.Claim.TYPREV_RV == 1) {
            if ((await ParametersHandler.GetInstance(dal.Tenant).IsBioHandled()) && MappingTools.StringToBool(source.Claim.REVBIO_RV) &&
                !MappingTools.StringToBool(destination.Claim.REVBIO_RV)) {
              anomalies.Add(CreateAnomaly(movement, source, destination));
            }

            // This anomaly is added when either the source minimum or the source maximum is
            // greater than the destination's. It is independent of the bio check above, so one
            // pair can produce two identical anomaly rows.
            if (source.Claim.ECHMIN_RV > destination.Claim.ECHMIN_RV || source.Claim.ECHMAX_RV > destination.Claim.ECHMAX_RV) {
              anomalies.Add(CreateAnomaly(movement, source, destination));
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds an anomaly row for the movement's number and date, with the line type, entity code,
    /// product, claim code and bio flag of both sides. Null claims give empty values through
    /// HandleString.
    /// </summary>
    private revanom CreateAnomaly(IoMovementInfo movement, ClaimEnding source, ClaimEnding destination) {
      return new revanom() {
        NUMMVT_MV = movement.MovementNumber,
        DATMVT_MV = MappingTools.ToDateString(movement.MovementInstant),
        TYPORI_ML = MappingTools.HandleString(source.LineType),
        CODORI_ML = MappingTools.HandleString(source.EntityCode),
        PROORI_ML = MappingTools.HandleString(source.Product),
        REVORI_ML = MappingTools.HandleString(source.Claim?.CODREV_RV),
        RVBIOO_ML = MappingTools.HandleString(source.Claim?.REVBIO_RV),
        TYPDES_ML = MappingTools.HandleString(destination.LineType),
        CODDES_ML = MappingTools.HandleString(destination.EntityCode),
        PRODES_ML = MappingTools.HandleString(destination.Product),
        REVDES_ML = MappingTools.HandleString(destination.Claim?.CODREV_RV),
        RVBIOD_ML = MappingTools.HandleString(destination.Claim?.REVBIO_RV)
      };
    }

    /// <summary>
    /// Only valid movements are processed, and only while either inventory flag is false. The
    /// authority inventory is updated, both flags are set in memory, and "O" is stored in both
    /// header columns, so later saves of the same movement skip this step.
    /// </summary>
    private async Task UpdateReservations(IoMovementInfo movement) {
      if (movement.Valid) {
        if (!movement.UpdateAdminVolume || !movement.UpdateReservedVolume) {
          var management = new AuthorityInventoryHelper(dal);
          await management.UpdateInventory(movement.MovementNumber);
          movement.UpdateAdminVolume = true;
          movement.UpdateReservedVolume = true;
          var management2 = ManagerFactory.GetManager<IMovementManager>();
          var options = new FindOptions();
          options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, movement.MovementNumber));
          var setBuilder = management2.CreateSetPropertyBuilder();
          setBuilder.SetProperty(m => m.MJVREG_OP, "O").SetProperty(m => m.MJVRES_OP, "O");
          await management2.UpdateAllAsync(dal.Dal, options, setBuilder);
        }
      }
    }

    /// <summary>
    /// Refreshes every tank referenced by a "K" ending, including tanks from the previous version
    /// on update, with repeats removed. Each tank's volume is recomputed. For wine entries with an
    /// active press center, the recipient data is adjusted and written back. For wine outlets on
    /// active "D"-type tanks, the final volume is updated. With the blending-tasting module,
    /// exhausted tanks lose their affectations.
    /// </summary>
    private async Task UpdateTanksInformations(IoMovementInfo movement, IoMovementInfo previous = null) {
      var tanks = GetTanks(movement);
      if (previous != null) {
        tanks.AddRange(GetTanks(previous));
        tanks = tanks.Distinct().ToList();
      }

      var pressCenterParameters =
        await ParametersHandler.GetInstance(dal.Tenant).GetPressCenterParameters(movement.Site);
      var modules = await ModulesManager.GetInstance(dal.Tenant);
      var manager = ManagerFactory.GetManager<ITankManager>();
      var dataToInfo = new MapperFactory().GetMapper<cuve, WineTankInfo>(true);
      var infoToData = new MapperFactory().GetMapper<WineTankInfo, cuve>(true);
      var tankInfosHandler = new WineTankInformationsHandler(dal);
      var productPlankHandler = new ProductPlankHandler(dal);
      var tankVolumeUpdater = new TankVolumeUpdater(dal);
      foreach (var tankCode in tanks) {
        var tank = await manager.GetByCode(dal.Dal, new TankPk() { Code = tankCode }).GetObjectAsync();
        var tankInfo = dataToInfo.Transform(tank);
        await tankInfosHandler.UpdateVolume(tankInfo);
        if (movement.MovementKind == IoMovementKind.WineEntry && pressCenterParameters.IsActive) {
          if (movement.Valid) {
            tankInfo.Recipient = pressCenterParameters.DestinationSite;
            tankInfo.RecipientVolume = tankInfo.Volume;
          } else {
            tankInfo.RecipientVolume = tankInfo.RecipientVolume <= tankInfo.Volume ? tankInfo.RecipientVolume : tankInfo.Volume;
            tankInfo.Recipient ??= pressCenterParameters.DestinationSite;
            if (tankInfo.RecipientVolume == decimal.Zero) {
              tankInfo.Recipient = null;
            }
          }

          tank = infoToData.Transform(tankInfo, new UpdateMappingContext<cuve>(tank));
          await manager.UpdateAsync(dal.Dal, tank);
          var tankContext = new TankContext(dal, tankCode);
          await productPlankHandler.UpdatePlank(tankContext);
        }

        if (movement.MovementKind == IoMovementKind.WineOutlet && pressCenterParameters.IsActive &&
            tankInfo.UnloadingBelonType.Equals("D") && tankInfo.Active) {
          var tankContext = new TankContext(dal, tankCode);
          var product = await tankContext.GetProduct();
          await tankVolumeUpdater.UpdateFinalVolume(tankContext, product);
        }

        if (modules.Modules.VcpBlendingTasting) {
          await CleanAssemblyAffectations(tankInfo);
        }
      }
    }

    /// <summary>
    /// Only tanks whose valid-movement volume is zero or below lose their affectations for the
    /// current parameter year. Rows whose POMPEE_YT flag is true are kept.
    /// </summary>
    private async Task CleanAssemblyAffectations(WineTankInfo tankInfo) {
      if (tankInfo.VolumeValidMovements <= decimal.Zero) {
        var year = await ParametersHandler.GetInstance(dal.Tenant).GetYear();
        var manager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, year));
        options.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, tankInfo.Code));
        options.AddCriterion(Criteria.Not(Criteria.Equals(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true))));
        await manager.DeleteAllAsync(dal.Dal, options);
      }
    }

    /// <summary>
    /// Collects the codes of endings typed "K", in compartment order. A code can appear more than
    /// once. Repeats are removed only when UpdateTanksInformations merges a previous version.
    /// </summary>
    private List<string> GetTanks(IoMovementInfo movement) {
      var tanks = new List<string>();
      foreach (var compartment in movement.CisternCompartments) {
        if (compartment.Endings != null) {
          foreach (var ending in compartment.Endings) {
            if (ending.Type.Equals("K")) {
              tanks.Add(ending.Code);
            }
          }
        }
      }

      return tanks;
    }

    /// <summary>
    /// Runs only with the clear-wines module, for a shipping plan with the MustOutlet number type.
    /// The operation code comes from the "VCL_CODOPE"/"01" parameter, and an empty code throws
    /// ArgumentException. Plan lines are grouped per tank with their volumes summed. A movement is
    /// then written with one operation "01" and one line per tank, under the existing clear-wines
    /// number or a new "M" number.
    /// </summary>
    private async Task CreateLineEmptyingTanks(IoMovementInfo movement) {
      var moduleParameters = await ModulesManager.GetInstance(dal.Tenant);
      if (moduleParameters.Modules.ClearWinesModule && movement.MovementKind == IoMovementKind.ShippingPlan &&
          movement.NumberKind == IoMovementNumberType.MustOutlet) {
        var defaultOperationCode = await new ParametersHelper(dal.Dal).GetStringParameter("VCL_CODOPE", "01", "");
        var operationCode = defaultOperationCode;

        if (string.IsNullOrEmpty(operationCode)) {
          throw new ArgumentException("missing operation");
        }

        var operationManager = ManagerFactory.GetManager<IOperationManager>();
        operent operation = await operationManager.GetByCode(dal.Dal, new OperationPk { Code = operationCode }).GetObjectAsync();
        var shippingPlanLines = await GetShippingPlanLines(movement);
        // For example, plan lines of 300 and 200 on tank T give one entry, T with a volume of 500.
        var tanks = shippingPlanLines.GroupBy(l => l.CODCUV_CU, l => l, (key, group) => new {
          Tank = key,
          Volume = group.Sum(l => l.VOLUME_PV)
        }).ToDictionary(x => x.Tank, x => x.Volume);

        var movementNumber = movement.ClearWinesMovement;

        if (string.IsNullOrEmpty(movementNumber)) {
          movementNumber = await new Info.Business.Movement.Common.MovementCounter(dal).GetNextId("M", movement.Year);
        }

        var header = new mvtent() {
          NUMMVT_MV = MappingTools.HandleString(movementNumber),
          LIBMVT_MV = MappingTools.HandleString(operation.LIBOPE_OP),
          TYPMVT_MV = "M",
          TYPNUM_MV = "M",
          DATENL_PL = MappingTools.ToDateString(movement.MovementInstant),
          HEUENL_PL = MappingTools.ToTimeString(movement.MovementInstant),
          VALIDE_MV = MappingTools.BoolToString(movement.Valid),
          DATMVT_MV = MappingTools.ToDateString(movement.MovementInstant),
          HEUMVT_MV = MappingTools.ToTimeString(movement.MovementInstant),
          CODSIT_SE = MappingTools.HandleString(movement.Site),
          CODOPE_MV = MappingTools.HandleString(operationCode)
        };
        var headerManager = ManagerFactory.GetManager<IMovementManager>();
        await headerManager.CreateAsync(dal.Dal, header);

        var operation2 = new mvtope() {
          NUMMVT_MV = MappingTools.HandleString(movementNumber),
          NUMOPE_MO = "01",
          CODOPE_OP = MappingTools.HandleString(operationCode),
          DATOPE_MO = MappingTools.ToDateString(movement.MovementInstant),
          HEUOPE_MO = MappingTools.ToTimeString(movement.MovementInstant),
          NBRCUV_MO = (short)(tanks.Count)
        };

        var operationManager2 = ManagerFactory.GetManager<IMovementOperationManager>();
        await operationManager2.CreateAsync(dal.Dal, operation2);

        var lines = new List<mvtlig>();
        var infosProvider = new WineTankInformationsProvider(dal);
        // VOFORI_ML is the tank's valid-movement volume at the movement instant minus the grouped
        // volume. For example, 1000 minus 500 gives 500.
        foreach (var tank in tanks) {
          var tankInfos = await infosProvider.GetInformationsAtDate(tank.Key, movement.MovementInstant);
          lines.Add(new mvtlig() {
            NUMMVT_MV = MappingTools.HandleString(movementNumber),
            NUMOPE_MO = "01",
            CODOPE_OP = MappingTools.HandleString(operationCode),
            DATOPE_MO = MappingTools.ToDateString(movement.MovementInstant),
            HEUOPE_MO = MappingTools.ToTimeString(movement.MovementInstant),
            TYPMVT_MV = "M",
            VALIDE_ML = MappingTools.BoolToString(movement.Valid),
            VOLUME_ML = tank.Value,
            CODORI_ML = tank.Key,
            PROORI_ML = MappingTools.HandleString(tankInfos.ProductValidMovements),
            TYPORI_ML = "K",
            VOLORI_ML = tank.Value,
            VOFORI_ML = (double)tankInfos.VolumeValidMovements - tank.Value
          });
        }

        var linesManager = ManagerFactory.GetManager<IMovementLineManager>();
        await linesManager.CreateAllAsync(dal.Dal, lines);
      }
    }

    /// <summary>
    /// One side of a claim comparison: its line type, its entity code, its product (null on the
    /// compartment side) and the resolved claim row, which may be null.
    /// </summary>
    private class ClaimEnding {
      public string LineType { get; set; }

      public string EntityCode { get; set; }

      public string Product { get; set; }

      public revend Claim { get; set; }
    }
  }
}
