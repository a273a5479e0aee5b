/*
 * Validates the destination tanks of one winery movement operation as a visitor over the
 * operation's ending. Single-tank and multi-tank endings run Check on each destination tank, while
 * product, bottling and volumeless-tank endings add nothing. Check looks up the tank and updates
 * the caller's set of empty tanks. It then records reserved tanks and tank capacities, runs the
 * product, stage, mixing and volume rules of ManageDestination, and adds the volume that method
 * returns to a running total. Every breach is appended to the ValidationResult shared with the
 * caller and checking carries on, so callers visit first and then read the getters.
 */
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Movement.Mixing;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement.Winery.Tools;
using Id.Cuverie.Model.Movement.Winery;
using BriroDor.Base;
using Id.Common.Validation;
using Id.Common.Mapping;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Info.Business.Movement.Winery.Validator
{
    internal class OperationCheckMovementDestinationValidator : IOperationEndingVisitor
    {
        /// <summary>
        /// Running sum of the volumes returned by ManageDestination. Only DryProductAddition and
        /// OnTank operations return a nonzero amount, so OnTank destinations of 100 and 50 give
        /// 150, while any other type leaves it at 0.
        /// </summary>
        private decimal destinationTotal = 0;
        private readonly IDalCuverie dal;
        private readonly WineryMovementOperationInfo operation;
        /// <summary>
        /// Owned by the caller; failures accumulate here instead of stopping the validation.
        /// </summary>
        private ValidationResult result;
        /// <summary>
        /// Replaced in the constructor by the caller's set, so entries added or replaced by Check
        /// are seen by the caller too.
        /// </summary>
        private HashSet<(string WineTankCode, bool CanIncreaseMovementVolume, bool CanAddMoreThanTankCapacity)> emptyTanks = new();
        /// <summary>
        /// Reserved destination tanks, each paired with the usability verdict from
        /// WineTankStatusProvider.CheckUsability.
        /// </summary>
        private ISet<(string WineTankCode, bool IsWineTankCanBeUsed)> reservedTanks = new HashSet<(string WineTankCode, bool IsWineTankCanBeUsed)>();
        private ApplicationParameters? parameters;
        private readonly WineryMovementInfo movement;
        /// <summary>
        /// One entry per destination tank that exists, holding its code, capacity and transferred
        /// volume; this class never compares capacity with volume.
        /// </summary>
        private List<(string Code, decimal Volume, decimal Total)> destinationTanksOverflow = new List<(string Code, decimal Volume, decimal Total)>();

        public OperationCheckMovementDestinationValidator(IDalCuverie dal, ValidationResult result, WineryMovementOperationInfo operation, WineryMovementInfo movement, HashSet<(string WineTankCode, bool CanIncreaseMovementVolume, bool CanAddMoreThanTankCapacity)> emptyTanks)
        {
            this.dal = dal;
            this.result = result;
            this.operation = operation;
            this.movement = movement;
            this.emptyTanks = emptyTanks;
            // Tenant-wide parameters; ManageEmptyTanksDestination reads CantChangeTank from them.
            this.parameters = ParametersHandler.GetInstance(dal.Tenant);
        }

        /// <summary>
        /// Récupère la somme des volumes des cuves de destination
        /// </summary>
        public decimal GetTotal()
        {
            return destinationTotal;
        }

        /// <summary>
        /// Returns the same set instance given to the constructor, including the changes made
        /// during the visits.
        /// </summary>
        public HashSet<(string WineTankCode, bool CanIncreaseMovementVolume, bool CanAddMoreThanTankCapacity)> GetEmptyTanks()
        {
            return emptyTanks;
        }

        public ISet<(string WineTankCode, bool IsWineTankCanBeUsed)> GetReservedTanks()
        {
            return reservedTanks;
        }

        /// <summary>
        /// Filled by Check, so it is only meaningful after a visit method has run.
        /// </summary>
        public List<(string Code, decimal Volume, decimal Total)> GetOverflowedTanks()
        {
            return destinationTanksOverflow;
        }

        public async Task VisitSingleTank(SingleTankEndingInfo ending)
        {
            await this.Check(ending.Tank);
        }

        public async Task VisitMultipleTanks(MultipleTanksEndingInfo ending)
        {
            // Tanks are checked one after another, each awaited, so the shared total and sets
            // change one tank at a time.
            foreach (var endingData in ending.Tanks)
            {
                await this.Check(endingData);
            }
        }

        /// <summary>
        /// These endings have no destination tank to validate, so they complete at once and leave
        /// the total and sets untouched.
        /// </summary>
        public Task VisitProduct(ProductEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public Task VisitBottling(BottlingEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public Task VisitTanksWithoutVolume(MultipleTanksWithoutVolumeEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        private async Task Check(TankEndingInfo destination)
        {
            var wineTankStatusProvider = new WineTankStatusProvider(dal);
            var tankManager = ManagerFactory.GetManager<ITankManager>();
            var wineTank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = destination.Tank }).GetObjectAsync();
            // Capacity can only be recorded for a tank found by code.
            if (wineTank != null)
                this.destinationTanksOverflow.Add((wineTank.CODCUV_CU, (decimal)wineTank.CAPACI_CU, destination.TransferedVolume));
            // An unknown tank is reported, but the remaining checks still run on its code.
            if (wineTank == null)
            {
                this.result.AddFailure(new ValidationFailure("Cuve de destination " + destination.Tank + " est incorrecte sur l'opération n°" + operation.Operation));
            }
            // Called for every destination, whether or not the tank exists; it mutates and returns
            // the same set.
            emptyTanks = await this.ManageEmptyTanksDestination(destination, emptyTanks);
            // Site transfers skip the reservation check entirely.
            if (operation.OperationObject.Type != OperationType.SiteTransfer)
                if (await wineTankStatusProvider.IsReserved(destination.Tank, destination.Product))
                {
                    // CheckUsability receives the shared result as well, so it may add its own
                    // failures.
                    this.reservedTanks.Add((destination.Tank, await wineTankStatusProvider.CheckUsability(result, destination.Tank, destination.Product, false)));
                }
            // The returned volume is added after ManageDestination completes; for most operation
            // types it is 0.
            var temporaryTotal = destinationTotal;
            var destinationVolume = await this.ManageDestination(destination);
            this.destinationTotal = temporaryTotal + destinationVolume;

        }

        /// <summary>
        /// Applies the product, stage, mixing and volume rules to one destination and returns the
        /// volume to count. Without a destination on the operation no rule runs and 0 is returned.
        /// </summary>
        private async Task<decimal> ManageDestination(TankEndingInfo destinationTank)
        {
            decimal destinationTotal = 0;
            var tankManager = ManagerFactory.GetManager<ITankManager>();
            var productManager = ManagerFactory.GetManager<IProductManager>();
            if (this.operation.Destination != null)
            {
                var product = await productManager.GetByCode(dal.Dal, new ProductPk { Code = destinationTank.Product }).GetObjectAsync();
                if (operation.OperationObject.Type != OperationType.SiteTransfer)
                {
                    var operationWorker = new OperationWorker(dal);
                    var def = new OperationDefinition
                    {
                        Direction = OriginDestination.Destination,
                        Instant = movement.MovementInstant,
                        Operation = operation.Operation,
                        Product = destinationTank.Product,
                        WineTank = destinationTank.Tank
                    };
                    var wineTankStageHelper = new WineTankStageHelper(dal);
                    // Rejects a tank whose stage is not allowed for this operation at the movement
                    // instant.
                    if (!await wineTankStageHelper.IsAuthorized(def))
                    {
                        this.result.AddFailure(new ValidationFailure("Le stade de la cuve " + destinationTank.Tank + " n'appartient pas à un stade autorisé pour cette opération"));
                    }

                    var mixingHelper = new MixingHelper(dal);
                    // A tank in a mixing lot is rejected, except for liquid product additions, dry
                    // product additions and on-tank operations.
                    if (await mixingHelper.IsInMixing(destinationTank.Tank) &&
                        operation.OperationObject.Type != OperationType.LiquidProductAddition &&
                        operation.OperationObject.Type != OperationType.OnTank &&
                        operation.OperationObject.Type != OperationType.DryProductAddition)
                    {

                        this.result.AddFailure(new ValidationFailure("La cuve " + destinationTank.Tank + " est utilisée dans un lot de mixtion"));
                    }
                    var operationManager = ManagerFactory.GetManager<IOperationManager>();
                    var op = await operationManager.GetByCode(dal.Dal, new OperationPk() { Code = operation.Operation }).GetObjectAsync();
                    // When the operation's OPENET_OP flag is not "O", the destination product must
                    // exist.
                    if (op.OPENET_OP != "O")
                    {
                        if (product == null)
                        {
                            this.result.AddFailure(new ValidationFailure("Produit incorrect sur l'opération n°" + operation.Operation + " de la cuve de destination " + destinationTank.Tank));
                        }
                    }
                    else if (operation.OperationObject.Type == OperationType.DryProductAddition ||
                        operation.OperationObject.Type == OperationType.OnTank)
                    {
                        if (destinationTank.Product != "")
                        {
                            this.result.AddFailure(new ValidationFailure("Cuve de destination " + destinationTank.Tank + " non vide sur l'opération de nettoyage n°" + operation.Operation));
                        }
                    }
                    // Dry additions and on-tank operations accept a zero volume and count it in
                    // the total. Every other type needs a strictly positive volume and contributes
                    // 0, so 80 litres on a standard transfer still returns 0.
                    switch (operation.OperationObject.Type)
                    {
                        case OperationType.DryProductAddition:
                        case OperationType.OnTank:
                            if (destinationTank.TransferedVolume < 0)
                            {
                                this.result.AddFailure(new ValidationFailure("Volume transféré incorrect sur l'opération n°" + operation.Operation + " de la cuve de destination " + destinationTank.Tank));
                            }
                            destinationTotal = destinationTank.TransferedVolume;
                            break;
                        default:
                            if (destinationTank.TransferedVolume <= 0)
                            {
                                this.result.AddFailure(new ValidationFailure("Volume transféré incorrect sur l'opération n°" + operation.Operation + " de la cuve de destination " + destinationTank.Tank));
                            }

                            break;
                    }
                }
                // Runs even for site transfers, as long as a destination exists. Subtype 4
                // requires product type code "P" or "G", and a missing product passes this rule.
                if (operation.OperationObject.Type == OperationType.LiquidProductAddition)
                {
                    var opslMouillage = operation.OperationObject.SubType;
                    switch (opslMouillage)
                    {
                        case 4:
                            if (product != null)
                            {
                                if (product.TYPRAI_PR != "P" && product.TYPRAI_PR != "G")
                                {
                                    this.result.AddFailure(new ValidationFailure("Le produit de la cuve destination " + destinationTank.Tank + " doit être de type 'jus de goutte' ou 'jus de presse'"));
                                }
                            }
                            break;
                    }
                }
                
            }
            return destinationTotal;
        }

        private async Task<HashSet<(string WineTankCode, bool CanIncreaseMovementVolume, bool CanAddMoreThanTankCapacity)>> ManageEmptyTanksDestination(TankEndingInfo destinationTank, HashSet<(string WineTankCode, bool CanIncreaseMovementVolume, bool CanAddMoreThanTankCapacity)> emptyTanks)
        {

            //Si le volume de la cuve est différent de 0 alors la cuve ne peut pas être changeable
            var canTankBeChange = destinationTank.Quantity > 0;
            // A tank with quantity 0 is never marked. A tank with a positive quantity is marked
            // only when CantChangeTank returns true.
            if (canTankBeChange)
            {
                canTankBeChange = await this.parameters.CantChangeTank();
            }
            if (canTankBeChange)
            {
                // Tuples in the set are values, so an entry is removed and re-added with the
                // capacity flag set. ToList copies the matches first because the set cannot change
                // while it is being enumerated.
                if (emptyTanks.Where(x => x.WineTankCode == destinationTank.Tank).Any())
                {
                    foreach (var x in emptyTanks.Where(x => x.WineTankCode == destinationTank.Tank).ToList())
                    {
                        emptyTanks.Remove(x);
                        emptyTanks.Add((x.WineTankCode, x.CanIncreaseMovementVolume, true));
                    }
                }
                else
                {
                    // A first-seen tank gets CanIncreaseMovementVolume false and
                    // CanAddMoreThanTankCapacity true.
                    emptyTanks.Add((WineTankCode: destinationTank.Tank, CanIncreaseMovementVolume: false, CanAddMoreThanTankCapacity: true));
                }
            }

            // The product authorization check runs for every destination, whatever its quantity.
            var productEntity = await ManagerFactory.GetManager<IProductManager>().GetByCode(dal.Dal, new ProductPk { Code = destinationTank.Product }).GetObjectAsync();
            var product = MapperFacade.Map<produit, ProductInfo>(productEntity!, null);
            var productHandler = new SpecificationsHelper(this.dal);
            // Failure is reported in the shared result and the method still returns normally.
            if (!await productHandler.IsOperationAuthorized(product, operation.Operation))
            {
                this.result.AddFailure(new ValidationFailure($"Le produit de destination {destinationTank.Product} de l'opération {operation} n'est pas correct"));
            }
            // Returns the set it was given, so the assignment in Check keeps the same instance.
            return emptyTanks;
        }
    }
}
