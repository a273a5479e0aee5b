/*
 * Creates, reads, updates and deletes site-to-site transfer movements, whose numbers start with
 * "T", through one data access object passed to the helpers it builds. Writes run in a fixed
 * order: rights check, CompleteMovement to merge stored data and recompute derived volumes and
 * dispatches, validation, persistence, then Finalize for history, claim anomalies, tank volumes,
 * samples and oenological product batches. An update deletes the stored movement and recreates it
 * under the same number, using the stored version as the previous state for merging, validation
 * and finalisation. Deletion reloads the full movement first, so the tanks, products and operation
 * it used can be recomputed afterwards.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Info.Business.Movement.Transfer.Internal;
using Id.Cuverie.Info.Business.Movement.Transfer.Validator;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Transfer;
using Id.Cuverie.Model.WineTank;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Builder;
using Id.Common.Query.Criteria;
using Id.Common.Text;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Transfer;

public class TransferMovementWorker
{
    /// <summary>
    /// Used by every handler, manager call and mapping context in this class; the worker keeps no
    /// other state between calls.
    /// </summary>
    private readonly IDalCuverie dal;

    public TransferMovementWorker(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Checks read access for the option derived from the number, loads the movement by number with
    /// or without details, then checks that it exists, is a transfer and belongs to an authorised
    /// site before mapping the first loaded record. Delete calls this with details set to true so
    /// compartments, origins and destinations are available for finalisation.
    /// </summary>
    public async Task<TransferMovementInfo> GetByCode(string movementNumber, bool details = false)
    {
        var userContext = UserHelper.CreateUserContext();
        await new Authorization(dal).CheckAccessGranted(userContext.User, MovementHelper.GetOptionForMouvementKind(movementNumber));
        // Récupération de l'entitité
        var query = new FindOptions();
        query.AddCriterion(
                Criteria.Equals(MvtentFields.NUMMVT_MV, movementNumber)
                );
        var data = await ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal).LoadMovements(query, details);
        var entity = data?.FirstOrDefault()?.Header;
        // If the loader returned null or no record, entity is null and CheckMovementData throws
        // DataNotFoundException, so data.First() below is only reached when at least one record
        // exists.
        await CheckMovementData(entity, movementNumber);
        return MapperFacade.Map<MovementData, TransferMovementInfo>(data.First(), new DalMappingContext(dal.Dal));
    }

    /// <summary>
    /// Used by GetByCode and Update. It rejects, in this order, a missing header, a number not
    /// starting with "T" (the prefix CreateDocumentNumber gives new transfers) and a site the user
    /// is not authorised for.
    /// </summary>
    private async Task CheckMovementData(mvtent data,
           string movementNumber)
    {
        if (data == null)
        {
            throw new DataNotFoundException();
        }

        if (!movementNumber.StartsWith("T"))
        {
            throw new BriroDor.Base.InvalidDataException("Le mouvement " + movementNumber + " n'est pas un mouvement de transfert site à site");
        }
        // test droits sur le site
        await new SiteRightsEvaluator(dal).CheckSiteAuthorized(data.CODSIT_SE);
    }

    /// <summary>
    /// CompleteMovement must run before Validate so the validator sees the recomputed volumes,
    /// dispatches, operation code and new movement number. Finalize gets a null previous, which it
    /// treats as a creation.
    /// </summary>
    public async Task<TransferMovementInfo> Create(TransferMovementInfo movement)
    {
        // Test droits
        await CheckWriteAccess(movement);
        // On prépare 
        await CompleteMovement(movement);
        // Validation
        await Validate(movement);
        // Création du mouvement
        var result = await DoCreate(movement);
        // Actions annexes s'il y en a
        await Finalize(result, null);
        // Dernières finitions
        return result;
    }

    public async Task Update(string movementNumber, TransferMovementInfo movement)
    {
        // Test droits
        await CheckWriteAccess(movement);
        // The stored header is fetched with Lock(), then wrapped with its associated data and
        // mapped, giving the previous version used for merging, validation and finalisation.
        var manager = ManagerFactory.GetManager<IMovementManager>();
        // Récupération de l'ancien et des données associées
        var oldData = await manager.GetByCode(dal.Dal,
            new MovementPk() { Identifier = movementNumber })
            .Lock()
            .GetObjectAsync();
        // Checks existence, the "T" prefix and site rights of the stored movement.
        // CheckWriteAccess has already checked the site of the incoming one.
        await CheckMovementData(oldData, movementNumber);
        var data = await manager.CreateMovementLoader(dal).WrapAndLoadData(oldData);
        // With previous set, CompleteMovement keeps the stored number and applies the stored
        // compartments' operation code instead of detecting a new one.
        var previous = MapperFacade.Map<MovementData, TransferMovementInfo>(data, new DalMappingContext(dal.Dal));
        // Prépa
        await CompleteMovement(movement, previous);
        // Validation
        await Validate(movement, previous);
        // Update modifs
        var result = await DoUpdate(movement);
        // Actions annexes s'il y en a
        await Finalize(result, previous);
    }

    /// <summary>
    /// Replaces rather than edits: the stored movement is removed through MovementDeletionHandler
    /// and then recreated by DoCreate under the number MergeMovement copied from the previous
    /// version.
    /// </summary>
    private async Task<TransferMovementInfo> DoUpdate(TransferMovementInfo movement)
    {
        await BeforeMovementUpdateOrDelete(movement);
        // suppression du mouvement
        var deletionHandler = new MovementDeletionHandler(dal);
        IList<string> numbers = new List<string>() { movement.MovementNumber };
        // Passes false as the second argument, whereas DoDelete passes true for a real deletion.
        await deletionHandler.DeleteMovements(numbers, false);
        // On crée comme pour la création
        return await DoCreate(movement);
    }

    /// <summary>
    /// Maps the info to a header plus operation groups and creates the header first. Then, for each
    /// operation, it creates the operation row followed by its lines, samples and oenological
    /// product additions. Finally it reloads the movement by number with details, so the caller
    /// gets the stored state rather than the input.
    /// </summary>
    private async Task<TransferMovementInfo> DoCreate(TransferMovementInfo movement)
    {
        // Transformation pour persistance
        var data = MapperFacade.Map<TransferMovementInfo, MovementData>(movement, new DalMappingContext(dal.Dal));
        // Persistence
        var headerManager = ManagerFactory.GetManager<IMovementManager>();
        await headerManager.CreateAsync(dal.Dal, data.Header);
        // Operations may be null, in which case only the header is written.
        if (data.Operations != null)
        {
            var operationManager = ManagerFactory.GetManager<IMovementOperationManager>();
            var lineManager = ManagerFactory.GetManager<IMovementLineManager>();
            var sampleManager = ManagerFactory.GetManager<IMovementSampleManager>();
            var oenoProductAddingManager = ManagerFactory.GetManager<IMovementOenologicalProductAddingManager>();
            foreach (var op in data.Operations)
            {
                await operationManager.CreateAsync(dal.Dal, op.Operation);
                await lineManager.CreateAllAsync(dal.Dal, op.Lines);
                await sampleManager.CreateAllAsync(dal.Dal, op.Samples);
                await oenoProductAddingManager.CreateAllAsync(dal.Dal, op.OenologicalProductAddings);
            }
        }
        // récupération du résultat 
        var query = new FindOptions();
        query.AddCriterion(
            Criteria.Equals(MvtentFields.NUMMVT_MV, movement.MovementNumber)
        );
        var resultData = await headerManager.CreateMovementLoader(dal)
            .LoadMovements(query, true);
        // FirstOrDefault yields null if the reload finds nothing, and that null is handed to the
        // mapper.
        return MapperFacade.Map<MovementData, TransferMovementInfo>(resultData.FirstOrDefault(), new DalMappingContext(dal.Dal));
    }

    /// <summary>
    /// Loads the full movement with details before deleting it, because DoDelete removes the stored
    /// data and FinalizeDelete still needs its compartments, tanks, products and operation.
    /// </summary>
    public async Task Delete(string movementNumber)
    {
        // récupération de l'approvisionnement
        var movement = await GetByCode(movementNumber, true);
        // Test droits
        await CheckDeletionAccess(movement);
        // Validation
        await ValidateDeletion(movement);
        // Suppression
        await DoDelete(movement);
        // Actions annexes s'il y en a
        await FinalizeDelete(movement);
    }

    private async Task DoDelete(TransferMovementInfo movement)
    {
        await BeforeMovementUpdateOrDelete(movement);
        IList<string> numbers = new List<string>() { movement.MovementNumber };
        var deletionHandler = new MovementDeletionHandler(dal);
        await deletionHandler.DeleteMovements(numbers, true);
        await ModulesManager.GetInstance(dal.Tenant);
    }

    private Task BeforeMovementUpdateOrDelete(TransferMovementInfo movement)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Both write checks use the fixed kind "T" rather than the movement number, because a new
    /// movement only gets its number later, in CompleteMovement. The site comes from the incoming
    /// data.
    /// </summary>
    private async Task CheckWriteAccess(TransferMovementInfo movement)
    {
        // Vérif des droits sur l'option...
        var userContext = UserHelper.CreateUserContext();
        await new Authorization(dal).CheckModificationGranted(userContext.User, MovementHelper.GetOptionForMouvementKind("T"));
        // ... et le site
        await new SiteRightsEvaluator(dal).CheckSiteAuthorized(movement.Site);
    }

    /// <summary>
    /// Same as CheckWriteAccess, but it asks for deletion rights on the option; the site is taken
    /// from the reloaded movement.
    /// </summary>
    private async Task CheckDeletionAccess(TransferMovementInfo movement)
    {
        // Vérif des droits sur l'option...
        var userContext = UserHelper.CreateUserContext();
        await new Authorization(dal).CheckDeletionGranted(userContext.User, MovementHelper.GetOptionForMouvementKind("T"));
        // ... et le site
        await new SiteRightsEvaluator(dal).CheckSiteAuthorized(movement.Site);
    }

    /// <summary>
    /// previousObject is null on creation and holds the stored version on update. All failures are
    /// collected into one ValidationResult and thrown together as DataValidationException.
    /// </summary>
    private async Task Validate(TransferMovementInfo movement, TransferMovementInfo previousObject = null)
    {
        var validator = new TransferMovementInfoValidator(dal, previousObject);
        var result = new ValidationResult();
        await validator.Validate(movement, result, CancellationToken.None);
        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }

    private Task ValidateDeletion(TransferMovementInfo movement)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Derived fields are reset on every save so that client values never survive. Volume starts at
    /// 0 and each compartment's volume is added to it in CompleteTanksInformations. For example,
    /// compartments of 50 and 30 give 80.
    /// </summary>
    private async Task CompleteMovement(TransferMovementInfo movement, TransferMovementInfo previous = null)
    {
        // Merging comes first: it restores the stored number before tank informations are
        // computed, so ComputeInitialInformations can pass that number to the tank provider, and
        // it fills a missing planned instant from the stored version.
        MergeMovement(movement, previous);
        movement.Volume = 0m;
        movement.NoComposition = false;
        movement.WithDestination = false;
        movement.WithAnalysis = false;
        movement.WithAnalysisMc = false;
        movement.EditedDocument = false;
        movement.EditedLabel = false;
        movement.EditedPumpingBill = false;
        // A movement that is not yet valid takes its planned instant as its movement instant, so
        // later steps that read MovementInstant, such as anomaly dates and must sample
        // computation, see the planned date. A valid movement keeps its own instant.
        if (!movement.Valid)
        {
            // Instant
            if (movement.PlannedInstant != null)
            {
                movement.MovementInstant = movement.PlannedInstant.Value;
            }
        }
        // Récup des infos des cuves/compartiments
        await CompleteTanksInformations(movement);
        // Opération
        await SetOperationCode(movement, previous);
        // Numéro document
        if (previous == null)
        {
            // Only a creation gets a new number. It is drawn after tank informations are computed,
            // so the exclusion list built there holds a number only if the movement already
            // carried one.
            await CreateDocumentNumber(movement);
        }
    }

    /// <summary>
    /// All compartments receive the same operation code: on creation the detected one, on update
    /// the first non-empty code among the stored compartments. If neither source gives a code, the
    /// movement is rejected.
    /// </summary>
    private async Task SetOperationCode(TransferMovementInfo movement, TransferMovementInfo previous)
    {
        // Trouver l'opération pour le mouvement si on a pas un previous
        // c'est qu'on est en création d'un nouveau et il faut déterminer le transfert par défaut
        // et dans le cas du previous, on prend celle du previous (car dans un transfert, on a
        // pas la sélection possibles de l'opération dans les compartiments par les iu
        // Il faut se rabattre sur l'opération de transfert par défaut (s'il en existe une seule)
        var operationCode = previous == null ? await DetectOperation(movement) :
            previous.CisternCompartments?.FirstOrDefault(c => !string.IsNullOrEmpty(c.Operation))?.Operation;
        if (string.IsNullOrEmpty(operationCode))
        {
            throw new DataValidationException("Impossible de déterminer l'opération");
        }
        foreach (TransferMovementCisternCompartmentInfo compartment in movement.CisternCompartments)
        {
            compartment.Operation = operationCode;
        }
    }

    /// <summary>
    /// An explicit OperationCode must exist and have TYPOPE_OP equal to 8. Without one, the code
    /// looks up the operations with that type and accepts the result only when exactly one exists.
    /// For example, two such operations and no explicit code raise a validation error asking the
    /// caller to choose.
    /// </summary>
    private async Task<string> DetectOperation(TransferMovementInfo movement)
    {
        var manager = ManagerFactory.GetManager<IOperationManager>();
        // Vérifie que l'opération de transfert choisie est une opération paramétrée en transfert
        if (!string.IsNullOrEmpty(movement.OperationCode))
        {
            var operation = await manager.GetByCode(dal.Dal,
                new OperationPk() { Code = movement.OperationCode }).GetObjectAsync();
            if (operation == null)
            {
                throw new DataValidationException("L'opération " + movement.OperationCode + " n'existe pas");
            }
            if (operation.TYPOPE_OP != 8)
            {
                throw new DataValidationException("L'opération " + movement.OperationCode + " n'est pas une opération de transfert");
            }
            return movement.OperationCode;
        }
        // On compte se qui sont paramétrées en transferts
        var query = new FindOptions();
        query.Where(Criteria.Equals(OperentFields.TYPOPE_OP, 8));
        var transferOperations = await manager.GetAllAsync(dal.Dal, query);
        switch (transferOperations.Count)
        {
            case 0:
                throw new DataValidationException("Il n'existe aucune opération de transfert paramétrée");
            case 1:
                return transferOperations.First().CODOPE_OP;
            default:
                throw new DataValidationException("Il existe plusieurs opérations de transfert, spécifiez celle à utiliser");
        }
    }

    /// <summary>
    /// Collects each tank used as an origin or destination once, since Union already removes
    /// duplicates. Working volumes start from each tank's volume at the movement instant and carry
    /// from one compartment to the next in order, so a tank used by two compartments sees the first
    /// compartment's effect before the second. Destinations may be null, but origins are expected
    /// to be present.
    /// </summary>
    private async Task CompleteTanksInformations(TransferMovementInfo movement)
    {
        // Récupération des cuves utilisées dans des origines et des destinations
        var tanks = movement.CisternCompartments.SelectMany(cmp => cmp.Origins.Select(o => o.Tank))
            .Union(movement.CisternCompartments.Where(cmp => cmp.Destinations != null)
            .SelectMany(cmp => cmp.Destinations.Select(o => o.Tank))).Distinct();
        // Récupération informations initiales des cuves
        var initialInformations = await ComputeInitialInformations(movement, tanks);
        // Données de travail pour conserver les volumes intermédiaires
        var currentVolumes = initialInformations.ToDictionary(x => x.Key, x => x.Value.InitialVolume);
        foreach (var compartment in movement.CisternCompartments)
        {
            CompleteProducts(compartment, initialInformations);
            ComputeDispatches(compartment, initialInformations);
            ComputeFinalVolumes(compartment, currentVolumes);
            movement.Volume += compartment.Volume;
        }
    }

    /// <summary>
    /// For each tank, reads product and volume at the movement instant, which is the planned
    /// instant while the movement is not valid, so that instant must then be set. The
    /// WithNonValidVolumes parameter decides whether figures from all movements or only valid ones
    /// are used.
    /// </summary>
    private async Task<IDictionary<string, TankInformations>> ComputeInitialInformations(TransferMovementInfo movement, IEnumerable<string> tanks)
    {
        var instant = movement.Valid ? movement.MovementInstant : movement.PlannedInstant.Value;
        IList<string> excludedNumbers = new List<string>();
        // The movement's own number, when present, goes into the excluded numbers passed to the
        // tank provider. On update MergeMovement has copied it from the stored version, so the
        // list is non-empty for every update.
        if (!string.IsNullOrEmpty(movement.MovementNumber))
        {
            excludedNumbers.Add(movement.MovementNumber);
        }
        var infosProvider = new WineTankInformationsProvider(dal);
        var withNonValidVolumes = await ParametersHandler.GetInstance(dal.Tenant).WithNonValidVolumes();
        IDictionary<string, TankInformations> result = new Dictionary<string, TankInformations>();
        foreach (var tank in tanks)
        {
            WineTankInformations info = await infosProvider.GetInformationsAtDate(tank, instant, excludedNumbers);
            result.Add(tank, new TankInformations()
            {
                Tank = tank,
                Product = withNonValidVolumes ? info.ProductAllMovements : info.ProductValidMovements,
                InitialVolume = withNonValidVolumes ? info.VolumeAllMovements : info.VolumeValidMovements
            });
        }
        return result;
    }

    /// <summary>
    /// Only origins and destinations left without a product get the tank's product at the movement
    /// instant; products given by the caller are kept.
    /// </summary>
    private void CompleteProducts(TransferMovementCisternCompartmentInfo compartment, IDictionary<string, TankInformations> initialInformations)
    {
        if (compartment.Destinations != null)
        {
            foreach (TransferEndingInfo destination in compartment.Destinations.Where(e => string.IsNullOrEmpty(e.Product)))
            {
                destination.Product = initialInformations[destination.Tank].Product;
            }
        }
        foreach (TransferEndingInfo origin in compartment.Origins.Where(e => string.IsNullOrEmpty(e.Product)))
        {
            origin.Product = initialInformations[origin.Tank].Product;
        }
    }

    /// <summary>
    /// Splits each origin's transferred volume across the destinations in proportion to their
    /// transferred volumes, rounded to two decimals, then puts any rounding gap of a destination on
    /// its largest dispatch. Example: destinations A=1 and B=2 with three origins of 1 each; every
    /// origin sends 0.33 to A and 0.67 to B, so A sums 0.99 and B 2.01, and the first origin's
    /// dispatches become 0.34 and 0.66.
    /// </summary>
    private void ComputeDispatches(TransferMovementCisternCompartmentInfo compartment, IDictionary<string, TankInformations> initialInformations)
    {
        if (compartment.Destinations == null)
        {
            return;
        }
        // Duplicate destination tanks in one compartment make ToDictionary throw an
        // ArgumentException.
        IDictionary<string, decimal> destVolumes = compartment.Destinations.ToDictionary(x => x.Tank, _ => 0.0m);
        IDictionary<string, DestinationDispatchInfo> maxDestInfo = new Dictionary<string, DestinationDispatchInfo>();
        foreach (OriginTransferEndingInfo origin in compartment.Origins)
        {
            origin.Dispatch = new List<DestinationDispatchInfo>();
            // Destinations with zero volume are skipped below, so they get no dispatch entry and
            // take no share of any origin.
            var totalTransfer = compartment.Destinations.Sum(x => x.TransferedVolume);
            foreach (TransferEndingInfo destination in compartment.Destinations)
            {
                if (destination.TransferedVolume != 0.0m)
                {
                    // Math.Round with two places uses banker's rounding by default, so 0.125
                    // becomes 0.12 and 0.135 becomes 0.14.
                    var volume = Math.Round(origin.TransferedVolume * destination.TransferedVolume / totalTransfer, 2);
                    destVolumes[destination.Tank] += volume;
                    var info = new DestinationDispatchInfo()
                    {
                        Tank = destination.Tank,
                        Product = destination.Product,
                        Volume = volume
                    };
                    origin.Dispatch.Add(info);
                    // Strict greater-than keeps the first dispatch on ties, so with equal shares
                    // the rounding correction lands on the earliest origin.
                    if (!maxDestInfo.ContainsKey(destination.Tank) ||
                        volume > maxDestInfo[destination.Tank].Volume)
                    {
                        maxDestInfo[destination.Tank] = info;
                    }
                }
            }
        }
        // Correction des arrondis sur le plus gros volume de chaque destination
        foreach (TransferEndingInfo destination in compartment.Destinations)
        {
            // Correction
            if (destVolumes[destination.Tank] != destination.TransferedVolume)
            {
                maxDestInfo[destination.Tank].Volume += destination.TransferedVolume - destVolumes[destination.Tank];
            }
        }
    }

    /// <summary>
    /// Applies the compartment to the running volumes. Each origin lowers its tank by its
    /// transferred volume and each of its dispatches raises the destination tank, in origin order.
    /// Example: origin T1 at 100 sending 30, all to T2 at 20, gives T1 a final 70 and T2 a final
    /// 50. The compartment volume is the sum of the origins' transferred volumes.
    /// </summary>
    private void ComputeFinalVolumes(TransferMovementCisternCompartmentInfo compartment, IDictionary<string, decimal> currentVolumes)
    {
        // Calcul des volumes de sorties et du volume d'origine total
        compartment.Volume = 0m;
        foreach (OriginTransferEndingInfo origin in compartment.Origins)
        {
            var currentTankVolume = currentVolumes[origin.Tank];
            origin.FinalVolume = currentTankVolume - origin.TransferedVolume;
            currentVolumes[origin.Tank] = origin.FinalVolume;
            if (origin.Dispatch != null)
            {
                foreach (DestinationDispatchInfo dest in origin.Dispatch)
                {
                    var destCurrentVolume = currentVolumes[dest.Tank];
                    dest.FinalVolume = destCurrentVolume + dest.Volume;
                    currentVolumes[dest.Tank] = dest.FinalVolume;
                }
            }
            compartment.Volume += origin.TransferedVolume;
        }
        if (compartment.Destinations != null)
        {
            // A destination's final volume is the running volume of its tank after all origins of
            // this compartment, so it also reflects earlier compartments.
            foreach (TransferEndingInfo destination in compartment.Destinations)
            {
                var currentTankVolume = currentVolumes[destination.Tank];
                destination.FinalVolume = currentTankVolume;
                currentVolumes[destination.Tank] = destination.FinalVolume;
            }
        }
    }

    /// <summary>
    /// Draws the next number for kind "T" and the current parameter year from MovementCounter; this
    /// is the prefix CheckMovementData requires.
    /// </summary>
    private async Task CreateDocumentNumber(TransferMovementInfo movement)
    {
        var parameters = ParametersHandler.GetInstance(dal.Tenant);
        var movementCounter = new MovementCounter(dal);
        movement.MovementNumber = await movementCounter.GetNextId("T", await parameters.GetYear());
    }

    /// <summary>
    /// Does nothing on creation. On update, the stored number replaces whatever the caller sent,
    /// which ties the recreated movement to the old one, and a missing planned instant is taken
    /// from the stored version.
    /// </summary>
    private void MergeMovement(TransferMovementInfo movement, TransferMovementInfo previous)
    {
        if (previous == null)
        {
            return;
        }
        movement.MovementNumber = previous.MovementNumber;
        movement.EditedDocument = previous.EditedDocument;
        movement.EditedLabel = previous.EditedLabel;
        movement.EditedPumpingBill = previous.EditedPumpingBill;
        if (movement.PlannedInstant == null)
        {
            movement.PlannedInstant = previous.PlannedInstant;
        }
    }

    /// <summary>
    /// Runs after persistence in this order: cistern driver update on creation for two specific
    /// module codes, history entry, claim anomalies, tank volumes, movement samples and oenological
    /// product batches. A null previous means creation. On update, previous widens the tank set so
    /// tanks dropped by the change are recalculated too.
    /// </summary>
    private async Task Finalize(TransferMovementInfo movement, TransferMovementInfo previous)
    {
        var creation = previous == null;
        var modules = await ModulesManager.GetInstance(dal.Tenant);
        if (creation && modules.Specific.IsOneOf("RALVATIX", "GALRALIN"))
        {
            var cisternManager = ManagerFactory.GetManager<ICisternManager>();
            // Update driver in cistern
            var cistern = await cisternManager.GetByCode(dal.Dal, new CisternPk() { Code = movement.Cistern })
                .GetObjectAsync();
            // A missing cistern is skipped rather than rejected.
            if (cistern != null)
            {
                cistern.CODCHA_CF = movement.Driver;
                await cisternManager.UpdateAsync(dal.Dal, cistern);
            }
        }
        // Ajout de l'historique du mouvement
        var historyHandler = new MovementHistoryHandler(dal);
        // DateTime.Now stamps the history entry with the server's local time.
        await historyHandler.AddHistory(movement.MovementNumber, DateTime.Now,
            creation ? MovementAction.Creation : MovementAction.Modification);
        // Gestion des anomalies de revendication
        await CreateClaimAnomalies(movement);
        // Actualisation volumes cuves
        await UpdateTanksInformations(movement, previous);
        // Actualisation des échantillons du mouvement
        var sampleHandler = new MovementSampleHandler(dal);
        await sampleHandler.UpdateMovementSamples(movement.MovementNumber);
        // Actualisation lots produits œnologiques
        var updater = new TransferOenologicalProductBatchUpdater(dal);
        await updater.UpdateBatches(movement);
    }

    /// <summary>
    /// Runs only when the expedition site handles claims. For each compartment with positive
    /// volume, it compares claims along the flow: each origin tank (line type K) against the
    /// compartment (line type C), then the compartment against each destination tank. Anomalies are
    /// gathered and stored in one batch, if there are any. Example: compartment 3 is coded "03".
    /// </summary>
    private async Task CreateClaimAnomalies(TransferMovementInfo movement)
    {
        var claimHelper = new ClaimHelper(dal);
        if (!await claimHelper.ClaimHandled(movement.ExpeditionSite))
        {
            return;
        }
        var siteManager = ManagerFactory.GetManager<ISiteManager>();
        site? site = await siteManager.GetByCode(dal.Dal, new SitePk() { Code = movement.ExpeditionSite })
            .GetObjectAsync();
        IList<revanom> anomalies = new List<revanom>();
        // Volume here is the one computed by ComputeFinalVolumes, so compartments whose origins
        // transfer nothing raise no anomaly.
        foreach (TransferMovementCisternCompartmentInfo comp in movement.CisternCompartments.Where(c => c.Volume > 0))
        {
            // The compartment's own claim code stands for the cistern side of every comparison
            // below.
            ClaimEnding claimCompartment = new()
            {
                LineType = "C",
                EntityCode = comp.CompartmentNumber.ToString("00"),
                Product = null,
                Claim = await claimHelper.GetClaim(comp.Claim)
            };
            // Origines
            foreach (OriginTransferEndingInfo origin in comp.Origins)
            {
                // The claim for a tank side is resolved through the product's claim, not read from
                // the tank line.
                var productClaim = await claimHelper.GetProductClaim(origin.Product);
                ClaimEnding claimOrigin = new()
                {
                    LineType = "K",
                    EntityCode = origin.Tank,
                    Product = origin.Product,
                    Claim = await claimHelper.GetClaim(productClaim)
                };
                await CheckClaim(movement, anomalies, site, claimOrigin, claimCompartment);
            }
            // Destinations
            foreach (TransferEndingInfo origin in comp.Destinations ?? Enumerable.Empty<TransferEndingInfo>())
            {
                var productClaim = await claimHelper.GetProductClaim(origin.Product);
                ClaimEnding claimDest = new()
                {
                    LineType = "K",
                    EntityCode = origin.Tank,
                    Product = origin.Product,
                    Claim = await claimHelper.GetClaim(productClaim)
                };
                // Here the compartment is the source and the tank the destination, the reverse of
                // the origin case above.
                await CheckClaim(movement, anomalies, site, claimCompartment, claimDest);
            }
        }
        if (anomalies.Count > 0)
        {
            // Création des anomalies de revendications s'il y en a
            await ManagerFactory.GetManager<IProductClaimAnomalyManager>().CreateAllAsync(dal.Dal, anomalies);
        }
    }

    /// <summary>
    /// A claimed source going into an unclaimed destination adds one anomaly. An unclaimed source
    /// going into a claimed destination throws DataValidationException, which aborts finalisation.
    /// Two differing codes with destination TYPREV_RV equal to 1 add one anomaly when the bio flag
    /// is set on the source but not on the destination (if the bio parameter is on), and another
    /// when either source threshold exceeds the destination's, so one pair can add two. Identical
    /// codes, or both empty, add nothing.
    /// </summary>
    private async Task CheckClaim(TransferMovementInfo movement, IList<revanom> anomalies, site site, ClaimEnding source, ClaimEnding destination)
    {
        // Cas qui génère une anomalie : si la source a une revendication mais pas la destination (sauf cas particuliers)
        if (!string.IsNullOrEmpty(source.Claim?.CODREV_RV) && string.IsNullOrEmpty(destination.Claim?.CODREV_RV))
        {
            anomalies.Add(CreateAnomaly(movement, source, destination));
            return;
        }
        // Erreur : La destination ne doit pas avoir de revendication s'il n'y a pas d'origine à revendiquer, mais pas générateur d'anomalie
        if (string.IsNullOrEmpty(source.Claim?.CODREV_RV) && !string.IsNullOrEmpty(destination.Claim?.CODREV_RV))
        {
            throw new DataValidationException("claim in source but not in target");
        }
        // Si une des deux revendications est vide, il n'y a pas d'anomalie
        if (!string.IsNullOrEmpty(source.Claim?.CODREV_RV) && !string.IsNullOrEmpty(destination.Claim?.CODREV_RV))
        {
            // Si elles n'ont pas le même code et selon le type de revendication de la destination
            if (!string.Equals(source.Claim?.CODREV_RV, destination.Claim?.CODREV_RV) && destination.Claim.TYPREV_RV == 1)
            {
                // Différence bio
                if (await ParametersHandler.GetInstance(dal.Tenant).IsBioHandled()
                    && source.Claim.REVBIO_RV.StringToBool() && !destination.Claim.REVBIO_RV.StringToBool())
                {
                    anomalies.Add(CreateAnomaly(movement, source, destination));
                }
                // Seuil hors CDCC
                if (source.Claim.ECHMIN_RV > destination.Claim.ECHMIN_RV || source.Claim.ECHMAX_RV > destination.Claim.ECHMAX_RV)
                {
                    anomalies.Add(CreateAnomaly(movement, source, destination));
                }
            }
        }
    }

    /// <summary>
    /// Builds one anomaly row from the movement number, its instant as a date string, and the line
    /// type, entity code, product, claim code and bio flag of both sides. Every value passes
    /// through HandleString.
    /// </summary>
    private revanom CreateAnomaly(TransferMovementInfo movement, ClaimEnding source, ClaimEnding destination)
    {
        return new revanom
        {
            NUMMVT_MV = movement.MovementNumber,
            DATMVT_MV = movement.MovementInstant.ToDateString(),
            TYPORI_ML = source.LineType.HandleString(),
            CODORI_ML = source.EntityCode.HandleString(),
            PROORI_ML = source.Product.HandleString(),
            REVORI_ML = (source.Claim?.CODREV_RV).HandleString(),
            RVBIOO_ML = (source.Claim?.REVBIO_RV).HandleString(),
            TYPDES_ML = destination.LineType.HandleString(),
            CODDES_ML = destination.EntityCode.HandleString(),
            PRODES_ML = destination.Product.HandleString(),
            REVDES_ML = (destination.Claim?.CODREV_RV).HandleString(),
            RVBIOD_ML = (destination.Claim?.REVBIO_RV).HandleString()
        };
    }

    /// <summary>
    /// Recomputes volumes for every tank the movement touches. On update it adds the tanks of the
    /// previous version and deduplicates the combined list.
    /// </summary>
    private async Task UpdateTanksInformations(TransferMovementInfo movement, TransferMovementInfo previous)
    {
        var tanks = GetTanks(movement);
        if (previous != null)
        {
            tanks.AddRange(GetTanks(previous));
            tanks = tanks.Distinct().ToList();
        }
        ApplicationParameters applicationParameters = ParametersHandler.GetInstance(dal.Tenant);
        ModulesManager modules = await ModulesManager.GetInstance(dal.Tenant);
        var tankManager = ManagerFactory.GetManager<ITankManager>();
        var dataToInfo = new MapperFactory().GetMapper<cuve, WineTankInfo>(true);
        var tankInfosHandler = new WineTankInformationsHandler(dal);
        foreach (var tank in tanks)
        {
            var data = await tankManager.GetByCode(dal.Dal, new TankPk() { Code = tank })
                .GetObjectAsync();
            var info = dataToInfo.Transform(data);
            // Calcul des volumes
            await tankInfosHandler.UpdateVolume(info, null);
            // Nettoyages affectations
            if (modules.Modules.VcpBlendingTasting)
            {
                // Assembly affectation cleanup only runs when the VcpBlendingTasting module is
                // enabled.
                await CleanAssemblyAffectations(info);
            }
        }
    }

    /// <summary>
    /// Collects origin and destination tanks in compartment order, keeping duplicates; null origin
    /// or destination lists are skipped.
    /// </summary>
    private List<string> GetTanks(TransferMovementInfo movement)
    {
        var result = new List<string>();
        // Récupération des cuves des origines et destinations
        foreach (var compartment in movement.CisternCompartments)
        {
            if (compartment.Origins != null)
            {
                foreach (TransferEndingInfo origin in compartment.Origins)
                {
                    result.Add(origin.Tank);
                }
            }
            if (compartment.Destinations != null)
            {
                foreach (TransferEndingInfo origin in compartment.Destinations)
                {
                    result.Add(origin.Tank);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// When the tank's valid volume is at most 0.1, deletes its assembly affectations for the
    /// current parameter year, except those whose POMPEE_YT is true. Example: 0.05 triggers the
    /// deletion, 0.2 does not.
    /// </summary>
    private async Task CleanAssemblyAffectations(WineTankInfo tankInfo)
    {
        if (tankInfo.VolumeValidMovements <= 0.1m)
        {
            var year = await ParametersHandler.GetInstance(dal.Tenant).GetYear();
            var assemblyManager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
            var query = new FindOptions();
            query.AddCriterion(
                Criteria.Equals(YasstabFields.ANNEEC_XX, year)
                );
            query.AddCriterion(
                Criteria.Equals(YasstabFields.CODCUV_CU, tankInfo.Code)
                );
            query.AddCriterion(
                  Criteria.Not(Criteria.Equals(YasstabFields.POMPEE_YT, true.BoolToString()))
                    );
            await assemblyManager.DeleteAllAsync(dal.Dal, query);
        }
    }

    /// <summary>
    /// Runs after DoDelete has removed the movement and works on the copy loaded in Delete. Must
    /// samples are recomputed first, then tank volumes; previous is null, so only this movement's
    /// tanks are recomputed. A Deletion history entry is written last.
    /// </summary>
    private async Task FinalizeDelete(TransferMovementInfo movement)
    {
        // SUppression de l'échantillon issu des opérations
        await DeleteAverageSample(movement);
        // Mise à jour des volumes des cuves
        await UpdateTanksInformations(movement, null);
        // Ajout de l'historique du mouvement
        var historyHandler = new MovementHistoryHandler(dal);
        await historyHandler.AddHistory(movement.MovementNumber, DateTime.Now, MovementAction.Deletion);
    }

    /// <summary>
    /// Resolves the operation from the first compartment and reads its string parameter named by
    /// "OXX" and "CODANA_AG". It then recomputes must samples for every distinct tank and product
    /// pair at the movement's year and instant. An empty compartment list makes First throw.
    /// </summary>
    private async Task DeleteAverageSample(TransferMovementInfo movement)
    {
        // Suppression de l'échantillon moyen que crée le moût
        ISet<Tuple<string, string>> movementTanks = GetCoupleTankProduct(movement);
        var mustAnalysisHandler = new MustAnalysisHandler(dal);
        var operationCode = movement.CisternCompartments.First().Operation;
        var opertationWorker = new OperationWorker(dal);
        var operation = await opertationWorker.GetByCode(new OperationKey()
        {
            Code = operationCode
        });
        var operationHelper = new OperationHelper(dal);
        var group = await operationHelper.GetStringParameter(operation, "OXX", "CODANA_AG");
        foreach (Tuple<string, string> ctKey in movementTanks)
        {
            // Traitement des analyses moût
            await mustAnalysisHandler.ComputeMustSamples(ctKey.Item1, ctKey.Item2, group, movement.Year, movement.MovementInstant);
        }
    }

    /// <summary>
    /// Tuple equality compares values, so the set keeps one entry per distinct tank and product
    /// pair even when a tank appears as both origin and destination with the same product.
    /// </summary>
    private ISet<Tuple<string, string>> GetCoupleTankProduct(TransferMovementInfo movement)
    {
        // La liste des couples cuve/produit utilisés par le mouvement
        ISet<Tuple<string, string>> keys = new HashSet<Tuple<string, string>>();
        if (movement.CisternCompartments == null)
        {
            return keys;
        }
        foreach (var comp in movement.CisternCompartments)
        {
            if (comp.Origins != null)
            {
                foreach (var origin in comp.Origins)
                {
                    keys.Add(new Tuple<string, string>(origin.Tank, origin.Product));
                }
            }
            if (comp.Destinations != null)
            {
                foreach (var origin in comp.Destinations)
                {
                    keys.Add(new Tuple<string, string>(origin.Tank, origin.Product));
                }
            }
        }
        return keys;
    }

    /// <summary>
    /// Per-tank starting point read at the movement instant: the product used to fill blank
    /// products and the volume that seeds the running volumes.
    /// </summary>
    private struct TankInformations
    {
        public string Tank { get; set; }
        public decimal InitialVolume { get; set; }
        public string Product { get; set; }
    }

    /// <summary>
    /// One side of a claim comparison: K for a tank line or C for a compartment, with the entity
    /// code, the product (null for compartments) and the resolved claim, which may be null.
    /// </summary>
    private struct ClaimEnding
    {
        public string LineType { get; set; }
        public string EntityCode { get; set; }
        public string Product { get; set; }
        public revend? Claim { get; set; }
    }
}
