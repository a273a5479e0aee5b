/*
 * Checks the source side of one winery movement operation by visiting its ending. Each visited
 * source tank goes through Check, which writes failures into the shared ValidationResult, updates
 * the empty-tank set, records reserved tanks with their usability and adds source volume to a
 * running total. Callers read the results through GetTotal, GetEmptyTanks and GetReservedTanks
 * once the visit is done. Bottling endings and endings without volume contribute nothing. The
 * empty-tank set passed to the constructor is the same instance that is updated and returned, so
 * the caller sees every change.
 */
using BriroDor.Base;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement.Mixing;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.WineTank;
using Id.Service.Base;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery.Tools;
using Id.Common.Extension;
using Id.Common.Validation;
using System.Linq;


using System.Threading.Tasks;


using System;
using System.Collections.Generic;
using Id.Cuverie.Model.WineTank;


namespace Id.Cuverie.Info.Business.Movement.Winery.Validator;

internal class OperationCheckMovementSourceValidator : IOperationEndingVisitor
{
    /// <summary>
    /// Running sum of the values returned by ManageSource across all visited tanks; it starts at
    /// zero and only changes inside Check.
    /// </summary>
    private decimal sourceTotal;
    private readonly IDalCuverie dal;
    private readonly WineryMovementOperationInfo operation;
    /// <summary>
    /// Tuples of tank code, initial-empty flag and final-empty flag; the constructor replaces this
    /// initial set with the caller's set.
    /// </summary>
    private HashSet<(string tank, bool initialEmpty, bool finalEmpty)> emptyTanks = new HashSet<(string tank, bool initialEmpty, bool finalEmpty)>();
    /// <summary>
    /// Tank code paired with the usability result; because it is a set, the same tank with the same
    /// usability is stored once.
    /// </summary>
    private ISet<(string tank, bool usability)> reservedTanks = new HashSet<(string tank, bool usability)>();
    private ValidationResult result;
    private ApplicationParameters parameters;
    private readonly WineryMovementInfo movement;

    /// <summary>
    /// Application parameters are resolved once per tenant here and later queried for the
    /// CantChangeTank setting.
    /// </summary>
    public OperationCheckMovementSourceValidator(IDalCuverie dal, ValidationResult result, WineryMovementOperationInfo operation, WineryMovementInfo movement, HashSet<(string tank, bool, bool)> emptyTanks)
    {
        this.dal = dal;
        this.result = result;
        this.operation = operation;
        this.movement = movement;
        this.emptyTanks = emptyTanks;
        parameters = ParametersHandler.GetInstance(dal.Tenant);
    }

    public decimal GetTotal()
    {
        return sourceTotal;
    }

    public HashSet<(string tank, bool, bool)> GetEmptyTanks()
    {
        return emptyTanks;
    }

    public ISet<(string tank, bool usability)> GetReservedTanks() { return reservedTanks; }

    /// <summary>
    /// Bottling endings carry no source tank data here, so nothing is checked and the total stays
    /// unchanged.
    /// </summary>
    public Task VisitBottling(BottlingEndingInfo ending)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Tanks are awaited one after another, so the shared sets and total are updated in list order
    /// without concurrent writes.
    /// </summary>
    public async Task VisitMultipleTanks(MultipleTanksEndingInfo ending)
    {
        foreach (var tank in ending.Tanks)
        {
            await Check(tank.Tank, tank.Product, tank.FinalVolume, tank.Quantity, tank.TransferedVolume);
        }
    }

    public async Task VisitProduct(ProductEndingInfo ending)
    {
        await Check(ending.Tank, ending.Product, ending.FinalVolume, ending.Quantity, ending.TransferedVolume);
    }

    public async Task VisitSingleTank(SingleTankEndingInfo ending)
    {
        await Check(ending.Tank.Tank, ending.Tank.Product, ending.Tank.FinalVolume, ending.Tank.Quantity, ending.Tank.TransferedVolume);
    }

    /// <summary>
    /// Endings without volume have nothing to validate against, so no failure, total or tank state
    /// is produced.
    /// </summary>
    public Task VisitTanksWithoutVolume(MultipleTanksWithoutVolumeEndingInfo ending)
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Steps run in a fixed order: empty-tank tracking and product authorization first, then the
    /// reservation check, then the source volume.
    /// </summary>
    private async Task Check(string tank, string product, decimal finalVolume, decimal quantity, decimal transferedVolume)
    {
        var wineTankStatusProvider = new WineTankStatusProvider(dal);
        emptyTanks = await ManageEmptyTanksSource(tank, product, finalVolume, quantity, emptyTanks);
        // Reservation is not checked for tank transfers; for other types a reserved tank is added
        // with the result of CheckUsability.
        if (operation.OperationObject.Type != OperationType.TankTransfer)
        {
            if (await wineTankStatusProvider.IsReserved(tank, product))
                reservedTanks.Add((tank, await wineTankStatusProvider.CheckUsability(result, tank, product, false)));
        }
        // ManageSource returns zero when Source is null, so an OnTank operation without a source
        // still adds 0 to the total.
        if (operation.Source != null || operation.OperationObject.Type == OperationType.OnTank)
        {
            sourceTotal += await ManageSource(tank, product, transferedVolume);
        }
    }

    /// <summary>
    /// A negative final volume is a failure; a zero final volume with a positive quantity marks the
    /// tank as initially emptied, but only when CantChangeTank is true.
    /// </summary>
    private async Task<HashSet<(string tank, bool, bool)>> ManageEmptyTanksSource(string tankCode, string productCode, decimal finalVolume, decimal quantity, HashSet<(string tank, bool, bool)> emptyTanks)
    {
        if (finalVolume < 0)
            result.AddFailure(new ValidationFailure($"Volume transféré incorrect sur l'opération {operation.Operation} pour la cuve {tankCode}. Volume final : {finalVolume}"));
        else if (finalVolume == 0)
        {
            //la cuve source a été vidée
            if (quantity > 0)
            {
                if (await parameters.CantChangeTank())
                {
                    // Tuples in a set cannot be edited in place, so matches are removed and
                    // re-added: (T1, false, true) becomes (T1, true, true). The ToList snapshot
                    // keeps the set from being changed while it is enumerated.
                    if (emptyTanks.Any(x => x.tank == tankCode))//la cuve a déja été videe : on met tout à jour
                    {
                        foreach (var x in emptyTanks.Where(x => x.tank == tankCode).ToList())
                        {
                            emptyTanks.Remove(x);
                            emptyTanks.Add((x.tank, true, x.Item3));
                        }
                    }
                    else
                        emptyTanks.Add((tankCode, true, false));
                }
            }
        }

        //On contrôle la validité du produit en sortie (le produit doit être pour la mèm eopération)
        var productManager = new ProductWorker(dal);
        // The product authorization check runs whatever the volume outcome above, so one tank can
        // produce several failures.
        var wineProduct = await productManager.GetByCode(new ProductKey() { Code = productCode });
        var specificationProvider = new SpecificationsHelper(dal);
        if (!await specificationProvider.IsOperationAuthorized(wineProduct, operation.Operation))
        {
            result.AddFailure(new ValidationFailure($"Le produit est incorrect sur l'opération {operation.Operation} ({productCode})"));
        }

        return emptyTanks;
    }

    /// <summary>
    /// The local total starts at zero and only an OnTank operation with a Source returns a volume;
    /// for example, OnTank with 120 returns 120, while another type with 120 returns 0.
    /// </summary>
    private async Task<decimal> ManageSource(string tankCode, string productCode, decimal transferedVolume)
    {
        decimal sourceTotal = 0;
        ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
        IProductManager productManager = ManagerFactory.GetManager<IProductManager>();

        if (operation.Source != null)
        {
            // The lookup result may be null; that case is reported below rather than stopping the
            // checks.
            var product = (produit?)productManager.GetByCode(dal.Dal, new ProductPk() { Code = productCode });
            // Tank transfers skip the stage, mixing, product and volume checks, but the bottling
            // subtype rule below is still evaluated.
            if (operation.OperationObject.Type != OperationType.TankTransfer)
            {
                OperationWorker operationProvider = new OperationWorker(dal);
                OperationDefinition operationDefinition = new()
                {
                    Direction = OriginDestination.Origin,
                    Instant = movement.MovementInstant,
                    Operation = operation.Operation,
                    Product = productCode,
                    WineTank = tankCode,
                };
                WineTankStageHelper wineTankStageProvider = new WineTankStageHelper(dal);
                if (!await wineTankStageProvider.IsAuthorized(operationDefinition))
                {
                    result.AddFailure(new ValidationFailure($"Le stade de la cuve {tankCode} n'appartient pas à un stade autorisé pour cette opération"));
                }
                MixingHelper mixingProvider = new MixingHelper(dal);
                // A tank used in a mixing lot is rejected unless the operation is Bottling or
                // OnTank.
                if (await mixingProvider.IsInMixing(tankCode) && operation.OperationObject.Type != OperationType.Bottling && operation.OperationObject.Type != OperationType.Bottling && operation.OperationObject.Type != OperationType.OnTank)
                {
                    result.AddFailure(new ValidationFailure($"La cuve {tankCode} est utilisée dans un lot de mixtion"));
                }

                if (product == null) result.AddFailure(new ValidationFailure($"Produit incorrect sur l'opération {operation.Operation} de la cuve d'origine n° {tankCode}"));
                if (operation.OperationObject.Type == OperationType.OnTank)
                {
                    // OnTank accepts a zero volume and records it even when negative after
                    // failing; other types require a strictly positive volume.
                    if (transferedVolume < 0)
                        result.AddFailure(new ValidationFailure($"Volume transféré incorrect sur l'opération {operation.Operation} de la cuve d'origine n° {tankCode}"));
                    sourceTotal = transferedVolume;
                }
                else if (transferedVolume <= 0) result.AddFailure(new ValidationFailure($"Volume transféré incorrect sur l'opération {operation.Operation} de la cuve d'origine n° {tankCode}"));
            }
            // Bottling with subtype 4 requires the source product's TYPRAI_PR to equal "M"; a null
            // product is skipped here.
            if (operation.OperationObject.Type == OperationType.Bottling && operation.OperationObject.SubType == 4 && product != null && product.TYPRAI_PR != "M")
            {
                result.AddFailure(new ValidationFailure($"Le produit de la cuve prélevée {tankCode} doit être de type 'entrée raisin mélange'"));
            }

        }
        return sourceTotal;
    }
}
