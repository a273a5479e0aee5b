/*
 * Reads, creates, updates and deletes winery movements, whose numbers start with "M", and keeps
 * the data that depends on them in step. Each write runs as a pipeline: access checks, then
 * completion of computed fields (number, products, gaps, volumes), then validation, then storage
 * of the header, operation, line, tirage and supply rows, then a finalization pass over barrels,
 * tanks, blending groupings, projects and product batches. An update first reverses the stored
 * movement's effects with a negative sign. It then deletes the movement's rows and creates them
 * again, and both the new and old versions feed the tank refresh. A deletion reverses the same
 * effects, removes product batches and linked inventory rows and writes a history entry, all
 * through the shared dal context and managers from ManagerFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Assembly;
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Center;
using Id.Cuverie.Info.Business.Center.PressCenter;
using Id.Cuverie.Info.Business.ClearWines;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Info.Business.Movement.Mixing;
using Id.Cuverie.Info.Business.Movement.Winery.Internal;
using Id.Cuverie.Info.Business.Movement.Winery.Validator;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery.Tools;
using Id.Cuverie.Model.WineTank;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Mapping;
using Id.Service.Cache;

namespace Id.Cuverie.Info.Business.Movement.Winery
{
    /// <summary>
    /// Each instance works on one dal context, which every helper, handler and manager call below
    /// receives, so all the steps of one call share the same tenant and database access.
    /// </summary>
    public class WineryMovementWorker
    {
        /// <summary>
        /// Both dal.Dal (database access handed to the managers) and dal.Tenant (key for the module
        /// and parameter singletons) are read from this context.
        /// </summary>
        private IDalCuverie dal;
        private Id.Common.Mediator.IMediator mediator;

        public WineryMovementWorker(IDalCuverie dal, Id.Common.Mediator.IMediator mediator)
        {
            this.dal = dal;
            this.mediator = mediator;
        }

        /// <summary>
        /// Lit un mouvement de cercle
        /// </summary>
        /// <param name="movementNumber">N° du mouvement à lire</param>
        /// <param name="details">Lire les détails des mouvements où non</param>
        /// <returns>Le mouvement lu</returns>
        public async Task<WineryMovementInfo> GetByCode(string movementNumber, bool details = false)
        {
            // Access is checked against the option for the kind derived from the requested number,
            // before anything is loaded.
            UserContext user = UserHelper.CreateUserContext();
            await new Authorization(dal).CheckAccessGranted(user.User, MovementHelper.GetOptionForMouvementKind(movementNumber));

            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, movementNumber));
            
            // Filters on the exact movement number, so at most one movement is expected; details
            // controls whether operations and lines are loaded too.
            IList<Data.Entities.Manager.Movement.MovementData> data = await ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal).LoadMovements(options, details);
            mvtent entity = data?.FirstOrDefault()?.Header;
            
            // entity is null whenever data is null or empty, so this check throws
            // DataNotFoundException before data.First() below could fail.
            await CheckMovementData(entity, movementNumber);

            return MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, WineryMovementInfo>(data.First(), new DalMappingContext(dal.Dal));
        }

        /// <summary>
        /// Checks run in this order: existence, then the "M" prefix that marks a winery movement
        /// (the same kind CreateDocumentNumber numbers with), then the user's rights on the stored
        /// movement's site.
        /// </summary>
        private async Task CheckMovementData(mvtent data, string movementNumber)
        {
            if (data == null) throw new DataNotFoundException();
            if (!movementNumber.StartsWith("M")) throw new BriroDor.Base.InvalidDataException("Le mouvement " + movementNumber +" n'est pas un mouvement de cercle");

            await new SiteRightsEvaluator(dal).CheckSiteAuthorized(data.CODSIT_SE);
        }

        /// <summary>
        /// Création d'un mouvement
        /// </summary>
        /// <param name="movement">Caractéristiques du mouvement</param>
        public async Task<WineryMovementInfo> Create(WineryMovementInfo movement)
        {
            // The steps must keep this order: CompleteMovement assigns the movement number, which
            // DoCreate needs for its reload and Finalize needs for its updates. Validation also
            // sees the computed volumes and products.
            await CheckWriteAccess(movement);
            
            await CompleteMovement(movement);

            await Validate(movement);

            WineryMovementInfo result = await DoCreate(movement);
            
            // previous is null here, so Finalize refreshes only the tanks of the new movement.
            await Finalize(result, null);

            return result;
        }

        /// <summary>
        /// Modification d'un mouvement
        /// </summary>
        /// <param name="movementNumber">N° du mouvement à modifier</param>
        /// <param name="movement">Caractéristiques du mouvement modifié</param>
        public async Task Update(string movementNumber, WineryMovementInfo movement)
        {
            // The site check uses the incoming movement's site. CheckMovementData below then
            // checks the site of the stored one, so the user needs rights on both when a movement
            // changes site.
            await CheckWriteAccess(movement);
            
            IMovementManager manager = ManagerFactory.GetManager<IMovementManager>();
            // Lock() is applied while the stored header is read, before the old version is mapped
            // and later deleted and recreated.
            mvtent oldData = await manager.GetByCode(dal.Dal, new MovementPk { Identifier = movementNumber }).Lock().GetObjectAsync();
            await CheckMovementData(oldData, movementNumber);

            Data.Entities.Manager.Movement.MovementData data = await manager.CreateMovementLoader(dal).WrapAndLoadData(oldData);
            // previous is the full stored version. CompleteMovement merges some of its fields into
            // the new one, and BeforeMovementUpdateOrDelete and Finalize use it to reverse and
            // refresh the old effects.
            WineryMovementInfo previous = MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, WineryMovementInfo>(data, new DalMappingContext(dal.Dal));
            
            await CompleteMovement(movement, previous);

            await Validate(movement);

            // The old version's contributions to projects, groupings and reco plannings are
            // removed before its rows are deleted. Finalize later adds the new version's
            // contributions with a positive sign.
            await this.BeforeMovementUpdateOrDelete(previous);

            WineryMovementInfo updated = await DoUpdate(movement);
            
            // previous is passed so that tanks used only by the old version are refreshed too.
            await Finalize(updated, previous);
        }

        /// <summary>
        /// An update rewrites the whole movement: the stored rows are deleted under the same
        /// number, then recreated from the incoming data. The deletion handler is called with false
        /// here and with true in DoDelete.
        /// </summary>
        private async Task<WineryMovementInfo> DoUpdate(WineryMovementInfo movement)
        {
            MovementDeletionHandler deleter = new MovementDeletionHandler(this.dal);
            await deleter.DeleteMovements(new List<string>() { movement.MovementNumber }, false);
 
            return await DoCreate(movement);
        }

        private async Task<WineryMovementInfo> DoCreate(WineryMovementInfo movement)
        {
            // The mapping splits the movement into a header and operation rows, each carrying its
            // lines and optional tirage and supply lists.
            Data.Entities.Manager.Movement.MovementData data = MapperFacade.Map<WineryMovementInfo, Data.Entities.Manager.Movement.MovementData>(movement, new DalMappingContext(dal.Dal));

            IMovementManager headerManager = ManagerFactory.GetManager<IMovementManager>();
            // The header is written first and each operation before its own lines, tirage and
            // supplies.
            await headerManager.CreateAsync(dal.Dal, data.Header);

            if (data.Operations != null)
            {
                IMovementOperationManager operationManager = ManagerFactory.GetManager<IMovementOperationManager>();
                IMovementLineManager lineManager = ManagerFactory.GetManager<IMovementLineManager>();
                IMovementTirageManager tirageManager = ManagerFactory.GetManager<IMovementTirageManager>();
                IMovementSupplyManager supplyManager = ManagerFactory.GetManager<IMovementSupplyManager>();
                
                foreach (Data.Entities.Manager.Movement.MovementOperationData op in data.Operations)
                {
                    await operationManager.CreateAsync(dal.Dal, op.Operation);
                    
                    // Lines are written for every operation; tirage and supply rows only when the
                    // mapping produced them.
                    await lineManager.CreateAllAsync(dal.Dal, op.Lines);
                    if (op.Tirage != null) await tirageManager.CreateAllAsync(dal.Dal, op.Tirage);
                    if (op.Supplies != null) await supplyManager.CreateAllAsync(dal.Dal, op.Supplies);
                }
            }

            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, movement.MovementNumber));
            // The movement is reloaded with details by its number, so the result holds the values
            // as stored rather than the input object.
            IList<Data.Entities.Manager.Movement.MovementData> points = await headerManager.CreateMovementLoader(dal).LoadMovements(options, true);

            return MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, WineryMovementInfo>(points.FirstOrDefault(), new DalMappingContext(dal.Dal));
        }

        /// <summary>
        /// Suppression d'un mouvement
        /// </summary>
        /// <param name="movementNumber">N° du mouvement à supprimer</param>
        public async Task Delete(string movementNumber)
        {
            // Loading with details fills Operations, which DoDelete and FinalizeDelete walk. It
            // also runs the read-access, existence, "M" prefix and site checks of GetByCode.
            WineryMovementInfo movement = await GetByCode(movementNumber, true);

            await CheckDeletionAccess(movement);

            await ValidateDeletion(movement);

            await DoDelete(movement);

            await FinalizeDelete(movement);
        }

        private async Task DoDelete(WineryMovementInfo movement)
        {
            // The reversal runs first because it works from the loaded movement's data, which
            // describes what is about to be deleted.
            await this.BeforeMovementUpdateOrDelete(movement);

            IList<string> numbers = new List<string>() { movement.MovementNumber };
            MovementDeletionHandler deleter = new MovementDeletionHandler(this.dal);
            await deleter.DeleteMovements(numbers, true);

            // With the oenological products stock module on, the batch of each operation whose
            // source is a product ending is deleted through ProductBatchHelper. Without it, the
            // movement's batch rows (MvtlotFields keyed by movement number) are deleted in one
            // call.
            if ((await ModulesManager.GetInstance(dal.Tenant)).Modules.OenologicalProductsStock)
            {
                ProductBatchHelper productBatchHelper = new ProductBatchHelper(this.dal);
                foreach (WineryMovementOperationInfo operation in movement.Operations)
                {
                    if (operation.Source is ProductEndingInfo productEnding)
                    {
                        await productBatchHelper.DeleteBatch(productEnding.Product,productEnding.BatchNumber);
                    }
                }
            }
            else
            {
                FindOptions optBatches = new FindOptions();
                optBatches.AddCriterion(Criteria.Equals(MvtlotFields.NUMMVT_MV, movement.MovementNumber));
                IMovementOenologicalProductBatchManager batchManager = ManagerFactory.GetManager<IMovementOenologicalProductBatchManager>();
                await batchManager.DeleteAllAsync(dal.Dal, optBatches);
            }
        }

        /// <summary>
        /// Shared by Update and DoDelete. It subtracts the movement's effects using
        /// MathSign.Negative, the opposite of the positive update in Finalize.
        /// </summary>
        private async Task BeforeMovementUpdateOrDelete(WineryMovementInfo movement)
        {
            WineryProjectUpdater projectUpdater = new WineryProjectUpdater(dal);
            await projectUpdater.Update(MathSign.Negative, movement);

            ModulesManager modules = await ModulesManager.GetInstance(dal.Tenant);

            // Mixing projects are only touched when that module is enabled, which matches the
            // guard in Finalize.
            if (modules.Modules.MixingProjects)
            {
                MixingProjectUpdater mixingProjectUpdater = new MixingProjectUpdater(dal);
                await mixingProjectUpdater.Update(MathSign.Negative, movement);
            }

            // Gestion des regroupements
            await projectUpdater.GroupingDelete(movement);

            // Gestion des prévisions de reco
            if (modules.Modules.ClearWinesModule)
            {
                PlanningRecoHandler planningRecoHandler = new PlanningRecoHandler(this.dal);
                await planningRecoHandler.MovementDelete(movement.MovementNumber);
            }

            // Reset marqueur de centre de pressurage
            if (movement.PressCenterFlag == "E" && movement.PressCenterNumber != "")
            {
                PressingCenterHandler pressHandler = new PressingCenterHandler(dal.Dal);
                await pressHandler.UpdatePointingFlags(movement.PressCenterNumber, "P", "");
            }
        }

        /// <summary>
        /// The kind is fixed to "M" rather than taken from the movement number, because on creation
        /// the number is only assigned later, in CompleteMovement.
        /// </summary>
        private async Task CheckWriteAccess(WineryMovementInfo movement)
        {
            UserContext user = UserHelper.CreateUserContext();
            await new Authorization(dal).CheckModificationGranted(user.User, MovementHelper.GetOptionForMouvementKind("M"));
            await new SiteRightsEvaluator(dal).CheckSiteAuthorized(movement.Site);
        }

        private async Task CheckDeletionAccess(WineryMovementInfo movement)
        {
            UserContext user = UserHelper.CreateUserContext();
            await new Authorization(dal).CheckDeletionGranted(user.User, MovementHelper.GetOptionForMouvementKind("M"));
            await new SiteRightsEvaluator(dal).CheckSiteAuthorized(movement.Site);
        }

        /// <summary>
        /// The validator adds every problem to one ValidationResult, so a single
        /// DataValidationException reports all errors at once.
        /// </summary>
        private async Task Validate(WineryMovementInfo movement)
        {
            WineryMovementInfoValidator validator = new WineryMovementInfoValidator(dal);

            ValidationResult result = new ValidationResult();
            await validator.Validate(movement, result);

            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }

        private async Task ValidateDeletion(WineryMovementInfo movement)
        {
            // The second constructor argument is passed as null here.
            WineryMovementInfoDeletionValidator validator = new WineryMovementInfoDeletionValidator(dal, null);

            ValidationResult result = new ValidationResult();
            await validator.Validate(movement, result);

            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }
        }

        /// <summary>
        /// Fills every computed field before validation. previous is null on creation and is the
        /// stored version on update.
        /// </summary>
        private async Task CompleteMovement(WineryMovementInfo movement, WineryMovementInfo previous = null)
        {
            // Merging runs first so that an update without PlannedInstant gets the stored one
            // before the check below reads it.
            MergeMovement(movement, previous);

            // Volume du mouvement et gestion de restriction de la composition
            movement.Volume = 0.0M;
            // Volume and the flags below start from fixed defaults. The reset of the three Edited
            // flags also overwrites the values MergeMovement just copied from previous.
            movement.NoComposition = false;

            // Initialisation des valeurs calculées
            movement.WithDestination = false;
            movement.WithAnalysis = false;
            movement.WithAnalysisMc = false;
            movement.EditedDocument = false;
            movement.EditedLabel = false;
            movement.EditedPumpingBill = false;

            // A movement that is not valid takes its planned instant as its movement instant.
            // PlannedInstant must then have a value, since .Value throws otherwise.
            if (!movement.Valid)
                movement.MovementInstant = movement.PlannedInstant.Value;

            // A single InfoCache serves the whole loop, so operation codes are looked up through
            // the same cache for all operations.
            IInfoCache<OperationKey, operent, OperationInfo> operationCache = new InfoCache<OperationKey, operent, OperationInfo, IOperationManager>(dal.Dal);
            foreach (WineryMovementOperationInfo operation in movement.Operations ?? [])
            {
                operation.OperationObject = await operationCache.Get(new OperationKey { Code = operation.Operation });

                // TanksCount is the larger tank count of the two ends, with a missing end counted
                // as 0. Example: a source with 3 tanks and a destination with 1 gives 3.
                operation.TanksCount = (byte)Math.Max(operation.Source?.GetTanksCount() ?? 0, operation.Destination?.GetTanksCount() ?? 0);
            }

            // Source products are filled first; gaps and volumes are computed afterwards on the
            // completed operations.
            await CompleteProducts(movement);
          
            WineryMovementOperationGapGenerator gapGenerator = new WineryMovementOperationGapGenerator(dal);
            await gapGenerator.GenerateGaps(movement);
 
            await ComputeVolumes(movement);

            // Only a new movement receives a number; an update keeps the number copied from
            // previous.
            if (previous == null)
            {
                await CreateDocumentNumber(movement);
            }
        }

        private async Task CompleteProducts(WineryMovementInfo movement)
        {
            // For a movement that is not valid, both instants already match because of
            // CompleteMovement, so the tanks are read at the planned time in either case.
            DateTime instant = movement.Valid ? movement.MovementInstant : movement.PlannedInstant.Value;

            IList<string> excludedNumbers = new List<string>();

            // On update, the movement's own stored rows are excluded, so tank contents are read as
            // if the old version did not exist. On creation the number is still empty and nothing
            // is excluded.
            if (!string.IsNullOrEmpty(movement.MovementNumber))
            {
                excludedNumbers.Add(movement.MovementNumber);
            }

            WineTankInformationsProvider infosProvider = new WineTankInformationsProvider(dal);

            // This tenant parameter chooses the product seen through all movements or through
            // valid movements only.
            bool withNonValidVolumes = await ParametersHandler.GetInstance(dal.Tenant).WithNonValidVolumes();

            foreach (WineryMovementOperationInfo operation in movement.Operations ?? [])
            {
                // Only sources are completed, from either of two shapes: tank endings with volumes
                // or tanks without volume. Destination products are not set here.
                if (operation.Source != null)
                {
                    if (operation.Source is ITankEndingInfo source)
                    {
                        foreach (TankEndingInfo tank in source.TankEndings())
                        {
                            WineTankInformations infos = await infosProvider.GetInformationsAtDate(tank.Tank, instant, excludedNumbers);
                            tank.Product = withNonValidVolumes ? infos.ProductAllMovements : infos.ProductValidMovements;
                        }
                    }
                    else if (operation.Source is MultipleTanksWithoutVolumeEndingInfo sourceTanks)
                    {
                        foreach (TankWithoutVolumeEndingInfo tank in sourceTanks.Tanks)
                        {
                            WineTankInformations infos = await infosProvider.GetInformationsAtDate(tank.Tank, instant, excludedNumbers);
                            tank.Product = withNonValidVolumes ? infos.ProductAllMovements : infos.ProductValidMovements;
                        }
                    }
                }
            }
        }

        private async Task ComputeVolumes(WineryMovementInfo movement)
        {
            WineryMovementOperationVolumeCalculator volumeCalculator = new WineryMovementOperationVolumeCalculator(dal);
            await volumeCalculator.ComputeVolumes(movement);
        }

        private async Task CreateDocumentNumber(WineryMovementInfo movement)
        {
            // The number comes from the "M" counter for the year stored in the tenant parameters.
            ApplicationParameters parameters = ParametersHandler.GetInstance(dal.Tenant);

            MovementCounter counter = new MovementCounter(dal);

            movement.MovementNumber = await counter.GetNextId("M", await parameters.GetYear());
        }

        /// <summary>
        /// Keeps the stored number, edit flags, admin and reserved volume switches and
        /// confirmation. It also keeps PlannedInstant when the incoming movement has none, so a
        /// client cannot change these fields through an update.
        /// </summary>
        private void MergeMovement(WineryMovementInfo movement, WineryMovementInfo previous)
        {
            if (previous == null) return;

            movement.MovementNumber = previous.MovementNumber;
            movement.EditedDocument = previous.EditedDocument;
            movement.EditedLabel = previous.EditedLabel;
            movement.EditedPumpingBill = previous.EditedPumpingBill;

            if (!movement.PlannedInstant.HasValue)
            {
                movement.PlannedInstant = previous.PlannedInstant;
            }

            movement.UpdateAdminVolume = previous.UpdateAdminVolume;
            movement.UpdateReservedVolume = previous.UpdateReservedVolume;
            movement.Confirmed = previous.Confirmed;
        }

        private async Task Finalize(WineryMovementInfo movement, WineryMovementInfo previous)
        {
            // Barrels are updated first; the tank, grouping, project and batch updates follow on
            // the stored movement.
            BarrelsBatchUpdater barrelsBatchUpdater = new BarrelsBatchUpdater(dal);
            await barrelsBatchUpdater.UpdateBarrels(movement);

            await UpdateTanksInformations(movement);
            // The old version's tanks are refreshed too, since a tank dropped from the movement
            // must lose its effect.
            if (previous != null) await UpdateTanksInformations(previous);
            
            // Assignments are removed only after the tank refresh, because the check reads each
            // tank's stored MVTVOV_CU value.
            await RemoveTanksAssignemnts(movement);

            await GroupingUpdate(movement);
            
            if ((await ModulesManager.GetInstance(dal.Tenant)).Modules.MixingProjects)
            {
                MixingProjectUpdater mixingProjectUpdater = new MixingProjectUpdater(dal);
                await mixingProjectUpdater.Update(MathSign.Positive, movement);
            }

            WineryProjectUpdater projectUpdater2 = new WineryProjectUpdater(dal);
            await projectUpdater2.Update(MathSign.Positive, movement);

            OenologicalProductBatchUpdater batchUpdater = new OenologicalProductBatchUpdater(dal);
            await batchUpdater.UpdateBatches(movement);
        }

        /// <summary>
        /// After deletion, a history entry records the deletion at the movement's instant, and the
        /// tanks it touched are refreshed.
        /// </summary>
        private async Task FinalizeDelete(WineryMovementInfo movement)
        {
            MovementHistoryHandler handler = new MovementHistoryHandler(dal);
            await handler.AddHistory(movement.MovementNumber, movement.MovementInstant, MovementAction.Deletion);

            await UpdateTanksInformations(movement);

            FindOptions options = new FindOptions();
            options.AddCriterion(Criteria.Equals(InvcuvdFields.NUMMVT_MV, movement.MovementNumber));

            IInventoryDetailManager inventoryDetailManager = ManagerFactory.GetManager<IInventoryDetailManager>();
            // Inventory detail rows that reference the deleted movement are looked up by its
            // number.
            IList<invcuvd> inventoryDetails = await inventoryDetailManager.GetAllAsync(dal.Dal, options);
            
            if (inventoryDetails.Count() > 0)
            {
                IInventoryHeaderManager inventoryHeaderManager = ManagerFactory.GetManager<IInventoryHeaderManager>();
                // The header deleted is the inventory whose number is on the first detail found;
                // then all the found detail rows are deleted.
                await inventoryHeaderManager.DeleteByCodeAsync(dal.Dal, new Data.Entities.Manager.Inventory.InventoryHeaderPk() { Number = inventoryDetails.First().NUMINV_IE });
                await inventoryDetailManager.DeleteAllAsync(dal.Dal, inventoryDetails);
            }
        }

        /// <summary>
        /// WineTanksListVisitor gathers the tank codes across all the movement's endings; nothing
        /// is done when it returns null or an empty list.
        /// </summary>
        private async Task UpdateTanksInformations(WineryMovementInfo movement)
        {
            WineTanksListVisitor tankVisitor = new WineTanksListVisitor();
            await EndingHierarchyBrowser.BrowseEndings(movement, tankVisitor);

            IList<string> tankCodes = tankVisitor.GetResult();
            if (tankCodes == null || tankCodes?.Count == 0) return;

            // When the press center parameters of the movement's site are active, each tank's
            // final volume is first recomputed with the product the tank currently holds.
            if ((await ParametersHandler.GetInstance(dal.Tenant).GetPressCenterParameters(movement.Site)).IsActive)
            {
                TankVolumeUpdater tankUpdater = new TankVolumeUpdater(dal);
                foreach (string tankCode in tankCodes)
                {
                    TankContext tankContext = new TankContext(dal, tankCode);
                    string product = await tankContext.GetProduct();
                    await tankUpdater.UpdateFinalVolume(tankContext, product);
                }
            }

            WineTankInformationsHandler tankInfoHandler = new WineTankInformationsHandler(dal);
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
            // Every tank is then reloaded and passed to UpdateVolume with a null second argument,
            // so the volume update reads the tank as now stored.
            foreach (string tankCode in tankCodes)
            {
                WineTankInfo tank = MapperFacade.Map<cuve, WineTankInfo>(await tankManager.GetByCode(dal.Dal, new Data.Entities.Manager.Tank.TankPk() { Code = tankCode }).GetObjectAsync());
                await tankInfoHandler.UpdateVolume(tank, null);
            }
        }
        
        private async Task RemoveTanksAssignemnts(WineryMovementInfo movement)
        {
            // Runs only with the VcpBlendingTasting module. It clears assignments and tasting
            // reservations for tanks the movement left with MVTVOV_CU at zero or below.
            if (!(await ModulesManager.GetInstance(dal.Tenant)).Modules.VcpBlendingTasting) return;

            WineTanksListVisitor tankVisitor = new WineTanksListVisitor();
            await EndingHierarchyBrowser.BrowseEndings(movement, tankVisitor);

            IList<string> tankCodes = tankVisitor.GetResult();
            if (tankCodes == null || tankCodes?.Count == 0) return;

            string year = await ParametersHandler.GetInstance(dal.Tenant).GetYear();

            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
            IAssemblyAffectationManager affectationManager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
            ITastingReservationManager reservationManager = ManagerFactory.GetManager<ITastingReservationManager>();
            foreach (string tankCode in tankCodes)
            {
                if ((await tankManager.GetByCode(dal.Dal, new Data.Entities.Manager.Tank.TankPk { Code = tankCode }).GetObjectAsync()).MVTVOV_CU <= 0)
                {
                    FindOptions options = new FindOptions();
                    // Assembly assignments are deleted for the tank in the current parameter year,
                    // except the rows whose POMPEE_YT is "O".
                    options.Where(Criteria.Equals(YasstabFields.CODCUV_CU, tankCode)).And(Criteria.Equals(YasstabFields.ANNEEC_XX, year)).And(Criteria.Different(YasstabFields.POMPEE_YT, "O"));
                    await affectationManager.DeleteAllAsync(dal.Dal, options);

                    options = new FindOptions();
                    // Tasting reservations are deleted for the tank with no year filter.
                    options.Where(Criteria.Equals(YdegresFields.CODCUV_CU, tankCode));
                    await reservationManager.DeleteAllAsync(dal.Dal, options);
                }
            }
        }

        /// <summary>
        /// For each operation with blending type "A" and a project that goes from tanks to tanks,
        /// writes a grouping: one detail row per source tank, plus one row for what the destination
        /// already held, then a header whose volume is the sum of those rows.
        /// </summary>
        private async Task GroupingUpdate(WineryMovementInfo movement)
        {
            IAssemblyHeaderManager assemblyHeaderManager = ManagerFactory.GetManager<IAssemblyHeaderManager>();
            IAssemblyDetailManager assemblyDetailManager = ManagerFactory.GetManager<IAssemblyDetailManager>();
            WineTankInformationsProvider tankInformationsProvider = new WineTankInformationsProvider(dal);
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();

            foreach (WineryMovementOperationInfo operation in movement.Operations)
            {
                if (operation.Blending != null && operation.Blending.Type.Equals("A") && !string.IsNullOrEmpty(operation.Blending.Project))
                {
                    if (operation.Source is ITankEndingInfo source && operation.Destination is ITankEndingInfo destination)
                    {
                        IList<assembd> details = new List<assembd>();

                        // Line numbers are three-digit strings counted from 1 across all rows of
                        // one operation: "001", "002" and so on.
                        int index = 0;
                        foreach (TankEndingInfo infos in source.TankEndings())
                        {
                            // The volume of each source row is the transferred volume minus the
                            // difference volume. Example: 600 transferred with a 10 difference
                            // gives 590.
                            details.Add(new assembd()
                            {
                                TYPASS_AA = operation.Blending.Type,
                                CODPRO_AA = operation.Blending.BlendingProduct,
                                PROJET_AA = operation.Blending.Project,
                                NUMLIG_AB = (++index).ToString("000"),
                                CODCUV_CU = infos.Tank,
                                CODPRO_PR = infos.Product,
                                VOLUME_AB = (double)(infos.TransferedVolume - infos.DifferenceVolume),
                            });
                        }

                        // Only the first destination tank is used for the extra row and the
                        // header.
                        string destTank = destination.TankEndings().First().Tank;

                        cuve cuve = await tankManager.GetByCode(dal.Dal, new Data.Entities.Manager.Tank.TankPk() { Code = destTank }).GetObjectAsync();

                        // The destination is read one minute before the movement, excluding this
                        // movement, so the row describes what was in the tank before the transfer.
                        DateTime instant = movement.MovementInstant.AddMinutes(-1);
                        WineTankInformations tankInfos = await tankInformationsProvider.GetInformationsAtDate(cuve, instant, new List<string>() { movement.MovementNumber });

                        // The destination's prior content is added only when it has a positive
                        // valid volume and a product. Example: sources 600 and 300 and a prior 100
                        // give rows 001, 002, 003 totalling 1000, with 60, 30 and 10 percent.
                        if (tankInfos.VolumeValidMovements > 0 && !string.IsNullOrEmpty(tankInfos.ProductValidMovements))
                        {
                            details.Add(new assembd()
                            {
                                TYPASS_AA = operation.Blending.Type,
                                CODPRO_AA = operation.Blending.BlendingProduct,
                                PROJET_AA = operation.Blending.Project,
                                NUMLIG_AB = (++index).ToString("000"),
                                CODCUV_CU = tankInfos.WineTankCode,
                                CODPRO_PR = tankInfos.ProductValidMovements,
                                VOLUME_AB = (double)tankInfos.VolumeValidMovements
                            });
                        }

                        ComputePercents(details);

                        // Detail rows are stored before the header.
                        await assemblyDetailManager.CreateAllAsync(dal.Dal, details);

                        assembe entity = new assembe()
                        {
                            TYPASS_AA = operation.Blending.Type,
                            CODPRO_AA = operation.Blending.BlendingProduct,
                            PROJET_AA = operation.Blending.Project,
                            LIBELL_AA = movement.Observations.HandleString(),
                            CODCUV_CU = destTank,
                            VOLUME_AA = details.Sum(x => x.VOLUME_AB)
                        };

                        await assemblyHeaderManager.CreateAsync(dal.Dal, entity);
                    }
                }
            }
        }

        /// <summary>
        /// Each share is rounded to two decimals, and the last row absorbs the rounding gap so the
        /// total is exactly 100. Example: three rows of 100 give 33.33 each, a sum of 99.99, so the
        /// last becomes 33.34. An empty list is left unchanged.
        /// </summary>
        private void ComputePercents(IList<assembd> details)
        {
            if (details.Count == 0) return;

            decimal sum = details.Sum(x => (decimal)x.VOLUME_AB);
            decimal percents = 0.0M;

            foreach (assembd detail in details)
            {
                decimal percent = Math.Round((decimal)detail.VOLUME_AB * 100.0M / sum, 2);
                percents += percent;
                detail.POURCE_AB = (double)percent;
            }

            // Ajustement sur le dernier pour avoir un total des pourcents égal à 100
            details.Last().POURCE_AB += (double)(100.0M - percents);
        }
    }
}
