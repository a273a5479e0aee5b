/*
 * Validates a winery movement and its operations asynchronously, adding errors and warnings to a
 * ValidationResult instead of throwing. DoValidation runs the checks in a fixed order:
 * per-operation checks, the earlier-unvalidated-lines and operator checks for valid movements,
 * claim compatibility and oenological inventory warnings; it stops there if the result is already
 * invalid, and otherwise runs movement-level checks and, when the tenant's module flags allow,
 * assembly and tasting checks. Every check reads storage through managers obtained from
 * ManagerFactory, passing dal.Dal, and reads tenant settings through the parameters field,
 * ParametersHelper or ModulesManager. Within CheckMovement, sets of reserved and emptied tanks are
 * carried from one operation to the next through the source and destination visitors.
 */
using Id.Common;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Assembly;
using Id.Cuverie.Data.Entities.Manager.Interface;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.MixingProjects;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Site;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Info.Business.Movement.Mixing;
using Id.Cuverie.Info.Business.Movement.Tasting;
using Id.Cuverie.Info.Business.Movement.Winery.Internal;
using Id.Cuverie.Info.Business.Oenology.Stock;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery.Tools;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;
using Id.Service.Cache;

namespace Id.Cuverie.Info.Business.Movement.Winery.Validator
{
    /// <summary>
    /// Each instance is bound to one data-access object and its tenant. Checks are added to the
    /// result in the order DoValidation calls them, so the order of messages follows that sequence.
    /// </summary>
    public class WineryMovementInfoValidator : AbstractAsyncValidator<WineryMovementInfo>
    {
        /// <summary>
        /// The data-access object passed to every manager call as dal.Dal; its Tenant also selects
        /// the parameter and module instances.
        /// </summary>
        private IDalCuverie dal;
        /// <summary>
        /// Tenant parameters resolved once in the constructor and reused by the claim, year, bio,
        /// tank-change and non-valid-volume checks below.
        /// </summary>
        private ApplicationParameters parameters;
        public WineryMovementInfoValidator(IDalCuverie dal)
        {
            this.dal = dal;
            // The tenant is read at construction time, so a validator built for one tenant keeps
            // that tenant's parameter instance for its whole life.
            parameters = ParametersHandler.GetInstance(dal.Tenant);
        }

        protected override async Task DoValidation(WineryMovementInfo obj, ValidationResult result, CancellationToken cancellationToken = new CancellationToken())
        {
            // CheckOperation runs for every movement, valid or not. MovementIsValidable adds its
            // checks only when the movement is flagged Valid.
            await CheckOperation(obj, result);
            if (obj.Valid)
            {
                await MovementIsValidable(obj, result);
            }

            // Claim and inventory checks run whatever the earlier checks found, so failures from
            // all of these steps accumulate in a single pass.
            await CheckClaim(obj, result);

            await CheckInventory(obj, result);

            // Once any of the first checks has made the result invalid, the movement-level checks
            // and the assembly checks are skipped entirely.
            if (!result.IsValid)
            {
                return;
            }

            await CheckMovement(obj, result);
            // Module flags are looked up per tenant on each validation, not cached in a field.
            var mManager = await ModulesManager.GetInstance(dal.Tenant);
            if (mManager.Modules.VcpBlendingTasting)
            {
                // With the blending-tasting module active, assembly checks run for valid
                // movements, and also for non-valid ones when the tenant has the "VCP" specific.
                if (obj.Valid || mManager.HasSpecific("VCP"))
                {
                    await CheckAssembly(obj, result);
                }
            }
        }

        /// <summary>
        /// For a movement that already has a number, looks for unvalidated movement lines on the
        /// same tanks dated on or before this movement, and reports each such tank. It ends by
        /// requiring an operator on valid movements when the PAR_OPEMVT parameter is set.
        /// </summary>
        private async Task MovementIsValidable(WineryMovementInfo obj, ValidationResult result)
        {
            // A movement with no number yet leaves the method here, before both the earlier-lines
            // check and the operator check.
            if (String.IsNullOrEmpty(obj.MovementNumber))
            {
                return;
            }

            IList<WineTankInformations> wineTankInformations = new List<WineTankInformations>();

            if (obj.Operations != null && obj.Operations.Any())
            {
                // The visitor walks every ending of the movement and collects the tank codes it
                // finds. Those codes are then resolved to tank information at PlannedInstant.
                WineTanksListVisitor tankVisitor = new WineTanksListVisitor();
                await EndingHierarchyBrowser.BrowseEndings(obj, tankVisitor);
                IList<String> result2 = tankVisitor.GetResult();

                WineTankInformationsProvider wineTankInformationsProvider = new WineTankInformationsProvider(this.dal);
                foreach (string tank in result2)
                {
                    wineTankInformations.Add(await wineTankInformationsProvider.GetInformationsAtDate(tank, obj.PlannedInstant));
                }

                IMovementLineManager movementLineManager = ManagerFactory.GetManager<IMovementLineManager>();

                // Only tanks named as a source or destination of an operation are kept. A tank
                // that appears in several operations, or both as source and destination, is added
                // once per appearance, so it is queried once per appearance.
                List<WineTankInformations> wineTankInformationsRelevant = new List<WineTankInformations>();

                foreach (var operation in obj.Operations)
                {
                    // Product endings and other ending kinds contribute no tank here. Only single-
                    // and multiple-tank endings are matched against the collected codes.
                    if (operation.Source is SingleTankEndingInfo)
                    {
                        SingleTankEndingInfo source = (SingleTankEndingInfo)operation.Source;
                        wineTankInformationsRelevant.AddRange(wineTankInformations.Where(x => x.WineTankCode.Equals(source.Tank.Tank)));
                    }
                    else if (operation.Source is MultipleTanksEndingInfo)
                    {
                        foreach (TankEndingInfo sourceTank in ((MultipleTanksEndingInfo)operation.Source).Tanks)
                        {
                            wineTankInformationsRelevant.AddRange(wineTankInformations.Where(x => x.WineTankCode.Equals(sourceTank.Tank)));
                        }
                    }

                    if (operation.Destination is SingleTankEndingInfo)
                    {
                        SingleTankEndingInfo destination = (SingleTankEndingInfo)operation.Destination;
                        wineTankInformationsRelevant.AddRange(wineTankInformations.Where(x => x.WineTankCode.Equals(destination.Tank.Tank)));
                    }
                    else if (operation.Destination is MultipleTanksEndingInfo)
                    {
                        foreach (TankEndingInfo destinationTank in ((MultipleTanksEndingInfo)operation.Destination).Tanks)
                        {
                            wineTankInformationsRelevant.AddRange(wineTankInformations.Where(x => x.WineTankCode.Equals(destinationTank.Tank)));
                        }
                    }

                }

                foreach (WineTankInformations tankInformations in wineTankInformationsRelevant)
                {

                    var findOptions = new FindOptions();
                    // A line concerns the tank when the tank is its origin code with origin type
                    // "K", or its destination code with destination type "K".
                    findOptions.AddCriterion(Criteria.Or(
                        Criteria.And(Criteria.Equals(MvtligFields.TYPORI_ML, "K"), Criteria.Equals(MvtligFields.CODORI_ML, tankInformations.WineTankCode)),
                        Criteria.And(Criteria.Equals(MvtligFields.TYPDES_ML, "K"), Criteria.Equals(MvtligFields.CODDES_ML, tankInformations.WineTankCode))
                        ));
                    // Only lines whose VALIDE_ML flag equals "N" are counted.
                    findOptions.AddCriterion(Criteria.Equals(MvtligFields.VALIDE_ML, "N"));
                    // The operation date must be on or before this movement's instant, compared on
                    // the string form that MappingTools.ToDateString produces.
                    findOptions.AddCriterion(Criteria.LessOrEquals(MvtligFields.DATOPE_MO, MappingTools.ToDateString(obj.MovementInstant)));
                    // Lines belonging to this same movement number are excluded, so the movement
                    // does not block itself.
                    findOptions.AddCriterion(Criteria.Different(MvtligFields.NUMMVT_MV, obj.MovementNumber));

                    if (await movementLineManager.CheckIfExistsAsync(dal.Dal, findOptions))
                    {
                        // The failure is attached to the "numero" field and carries the movement
                        // number as its value, with the tank code in the message.
                        result.AddFailure(new ValidationFailure("numero", obj.MovementNumber, "Il existe des mouvements antérieurs non validés sur la cuve " + tankInformations.WineTankCode));
                    }
                }
            }

            var parametersHelper = new ParametersHelper(dal.Dal);
            // Reads PAR_OPEMVT for key "01", defaulting to false when the parameter cannot be
            // read.
            bool userOperator = await parametersHelper.GetBoolParameter("PAR_OPEMVT", "01", false);
            // The operator is required only when both conditions hold. Non-valid movements and
            // tenants without the parameter accept an empty operator.
            if (obj.Valid && userOperator)
            {
                Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Operator, "L'opérateur est obligatoire");
            }
        }

        /// <summary>
        /// Compares the claim code (revend) of each operation's source product with that of its
        /// destination product, and rejects or warns about mixing claims according to the
        /// destination claim's type, bio flags and scale bounds.
        /// </summary>
        private async Task CheckClaim(WineryMovementInfo obj, ValidationResult result)
        {
            var siteManager = ManagerFactory.GetManager<ISiteManager>();
            var site = await siteManager.GetByCode(dal.Dal, new SitePk { Code = obj.Site }).GetObjectAsync();

            // The check applies only when the tenant handles claims and the movement's site has
            // GESREV_SE equal to "O".
            if ((await parameters.IsClaimHandled()) && site.GESREV_SE == "O")
            {
                var productClaimManager = ManagerFactory.GetManager<IProductClaimManager>();
                var productManager = ManagerFactory.GetManager<IProductManager>();
                foreach (var operation in obj.Operations)
                {
                    // Operations missing either ending are skipped.
                    if (operation.Source != null && operation.Destination != null)
                    {
                        // The source product comes from the single tank's product or from a
                        // product ending. Any other ending kind leaves it null.
                        produit? sourceProduct = null;
                        if (operation.Source is SingleTankEndingInfo)
                        {
                            SingleTankEndingInfo src = (SingleTankEndingInfo)operation.Source;
                            sourceProduct = await productManager.GetByCode(dal.Dal, new ProductPk { Code = src.Tank.Product }).GetObjectAsync();
                        }
                        else if (operation.Source is ProductEndingInfo)
                        {
                            ProductEndingInfo src = (ProductEndingInfo)operation.Source;
                            sourceProduct = await productManager.GetByCode(dal.Dal, new ProductPk { Code = src.Product }).GetObjectAsync();
                        }
                        // With no source product, the claim lookup is made with an empty code.
                        revend claimOrigin = await productClaimManager.GetByCode(dal.Dal, new ProductClaimPk { Code = sourceProduct?.CODREV_RV ?? "" }).GetObjectAsync();

                        produit? destinationProduct = null;
                        string destinationMsg = "";
                        if (operation.Destination is SingleTankEndingInfo)
                        {
                            SingleTankEndingInfo dest = (SingleTankEndingInfo)operation.Destination;
                            destinationMsg = "La cuve " + dest.Tank.Tank;
                            destinationProduct = await productManager.GetByCode(dal.Dal, new ProductPk { Code = dest.Tank.Product }).GetObjectAsync();
                        }
                        else if (operation.Destination is ProductEndingInfo)
                        {
                            ProductEndingInfo dest = (ProductEndingInfo)operation.Destination;
                            destinationMsg = "Le produit " + dest.Product;
                            destinationProduct = await productManager.GetByCode(dal.Dal, new ProductPk { Code = dest.Product }).GetObjectAsync();
                        }
                        revend claimDestination = await productClaimManager.GetByCode(dal.Dal, new ProductClaimPk { Code = destinationProduct?.CODREV_RV ?? "" }).GetObjectAsync();

                        // A failure is possible only when both claims were found, both codes are
                        // non-empty, and the codes differ. Identical claims, or any missing claim,
                        // pass silently.
                        if (claimOrigin != null && claimDestination != null && claimOrigin.CODREV_RV != "" && claimDestination.CODREV_RV != "" && claimOrigin.CODREV_RV != claimDestination.CODREV_RV)
                        {
                            // When the destination claim's TYPREV_RV is 1, the bio and scale rules
                            // below decide the outcome. For any other type, a differing claim is
                            // rejected outright in the else branch.
                            if (claimDestination.TYPREV_RV == 1)
                            {
                                if (await parameters.IsBioHandled())
                                {
                                    // Under bio handling, a non-bio origin ("N") into a bio
                                    // destination ("O") is an error. The reverse case is only a
                                    // warning, and the other combinations add nothing.
                                    if (claimOrigin.REVBIO_RV == "N" && claimDestination.REVBIO_RV == "O")
                                    {
                                        result.AddFailure(new ValidationFailure("operation", operation.Operation, $"{destinationMsg} ({claimDestination.CODREV_RV}) ne peut recevoir une revendication non-bio ({claimOrigin.CODREV_RV})"));
                                    }
                                    else if (claimOrigin.REVBIO_RV == "O" && claimDestination.REVBIO_RV == "N")
                                    {
                                        result.AddFailure(new ValidationFailure("operation", operation.Operation, $"{destinationMsg} (de revendication non-bio {claimDestination.CODREV_RV}) reçoit une revendication bio ({claimOrigin.CODREV_RV})", FailureLevel.Warning));
                                    }
                                }
                                // Scale rule: error when the origin's maximum is below the
                                // destination's minimum, or the origin's minimum is below it.
                                // Example: origin 2..4 into destination 3..5 fails because 2 < 3.
                                if (claimOrigin.ECHMAX_RV < claimDestination.ECHMIN_RV || claimOrigin.ECHMIN_RV < claimDestination.ECHMIN_RV)
                                {
                                    result.AddFailure(new ValidationFailure("operation", operation.Operation, $"{destinationMsg} ({claimDestination.CODREV_RV}) ne peut recevoir une revendication < dans l'échelle ({claimOrigin.CODREV_RV})"));
                                }
                                else if ((claimOrigin.ECHMIN_RV > claimDestination.ECHMIN_RV || claimOrigin.ECHMAX_RV > claimDestination.ECHMAX_RV) && site.MSGCTL_SE == "O")
                                {
                                    result.AddFailure(new ValidationFailure("operation", operation.Operation, $"{destinationMsg} ({claimDestination.CODREV_RV}) reçoit une revendication > dans l'échelle ({claimOrigin.CODREV_RV})", FailureLevel.Warning));
                                }
                            }
                            else
                            {
                                result.AddFailure(new ValidationFailure("operation", operation.Operation, $"{destinationMsg} ({claimDestination.CODREV_RV}) ne peut recevoir une revendication différente ({claimOrigin.CODREV_RV})"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For valid movements only, warns when a product-addition operation uses a product and
        /// batch for which an oenological stock inventory exists later than the movement instant.
        /// </summary>
        private async Task CheckInventory(WineryMovementInfo obj, ValidationResult result)
        {
            if (obj.Valid)
            {
                foreach (var operation in obj.Operations)
                {
                    if (operation.OperationObject.Type == OperationType.LiquidProductAddition || operation.OperationObject.Type == OperationType.DryProductAddition)
                    {
                        // Addition operations are taken to carry a ProductEndingInfo source; the
                        // cast relies on that.
                        ProductEndingInfo source = (ProductEndingInfo)operation.Source;
                        // Operations carrying gaps are skipped, as are additions without both a
                        // product and a batch number.
                        if (operation.Gaps.Any())
                        {
                            continue;
                        }
                        if (string.IsNullOrEmpty(source.Product) || string.IsNullOrEmpty(source.BatchNumber))
                        {
                            continue;
                        }
                        else
                        {
                            var manager = ManagerFactory.GetManager<IOenologicalProductInventoryManager>();
                            FindOptions findOptions = new FindOptions();
                            // An inventory counts as later when its date is greater, or the date
                            // is equal and its time is greater. Example: for a movement at 10:00,
                            // a same-day inventory at 14:00 matches and one at 09:00 does not.
                            findOptions.AddCriterion(Criteria.Or(Criteria.Greater(InvstkpoFields.DATINV_IV, MappingTools.ToDateString(obj.MovementInstant)),
                                                                 Criteria.And(Criteria.Equals(InvstkpoFields.DATINV_IV, MappingTools.ToDateString(obj.MovementInstant)),
                                                                              Criteria.Greater(InvstkpoFields.HEUINV_IV, MappingTools.ToTimeString(obj.MovementInstant)))));
                            findOptions.AddCriterion(Criteria.Equals(InvstkpoFields.CODPRO_PR, source.Product));
                            findOptions.AddCriterion(Criteria.Equals(InvstkpoFields.NUMLOT_PO, source.BatchNumber));

                            var res = await manager.GetAllAsync(dal.Dal, findOptions);
                            if (res.Any())
                            {
                                // One warning per matching operation; it shows the date of the
                                // first inventory returned.
                                result.AddFailure(new ValidationFailure($"Il y a eu un inventaire des produits oenologiques le " + res.FirstOrDefault().DATINV_IV + " : la modification de ce mouvement peut avoir un impact sur votre gestion de stock", FailureLevel.Warning));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads each operation's header by its code. When VCPASS_OP exceeds 1, it runs the
        /// assembly check and then the tasting check for that operation. A null operation list is
        /// treated as empty.
        /// </summary>
        private async Task CheckAssembly(WineryMovementInfo obj, ValidationResult result)
        {
            TastingAssemblyTableHandler handler = new TastingAssemblyTableHandler(dal);
            foreach (var operation in obj.Operations ?? [])
            {
                var operationManager = ManagerFactory.GetManager<IOperationManager>();
                var operationHeader = await operationManager.GetByCode(dal.Dal, new OperationPk { Code = operation.Operation }).GetObjectAsync();

                // CheckVcpAssembly handles the values 2 and 3 and does nothing for larger ones.
                // CheckVcpTasting is still called and decides on VCPDEG_OP instead.
                if (operationHeader.VCPASS_OP > 1)
                {
                    await CheckVcpAssembly(result, operation, operationHeader);

                    await CheckVcpTasting(result, operation, operationHeader);
                }
            }
        }

        /// <summary>
        /// Assembly checks for one operation. Value 2 checks transfers against assembly
        /// affectations of the current year. Value 3 checks pumping from several tanks into one
        /// destination whose product names an assembly code.
        /// </summary>
        private async Task CheckVcpAssembly(ValidationResult result, WineryMovementOperationInfo operation, operent operationHeader)
        {
            if (operationHeader.VCPASS_OP == 2)
            {
                // Builds the per-tank volumes first. This collection stays empty of tanks when the
                // operation has gaps.
                CheckOperationData checkOperationData = await CollectTankVolumesForCheckUpdated(operation);
                // When both endings are tanks, every source-destination pair is checked. Example:
                // two source tanks and three destination tanks give six CheckAssemblyTransfer
                // calls on the same data object.
                if (operation.Source is ITankEndingInfo origins && operation.Destination is ITankEndingInfo destinations)
                {
                    foreach (var sourceTank in origins.TankEndings())
                    {
                        foreach (var destinationTank in destinations.TankEndings())
                        {
                            await CheckAssemblyTransfer(result, checkOperationData, sourceTank, destinationTank);
                        }
                    }
                }
                else
                {
                    // Otherwise, each collected destination tank's unpumped affectations for the
                    // year (POMPEE_YT not "O") are summed. Any positive total reports that the
                    // tank's volume rises without an origin tank.
                    var year = await parameters.GetYear();
                    foreach (var destinationTank in checkOperationData.Data.DestinationTanks)
                    {
                        IAssemblyAffectationManager affectationManager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
                        var findOptions = new FindOptions();
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, year));
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, destinationTank.Tank));
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODPRO_PR, destinationTank.Product));
                        findOptions.AddCriterion(Criteria.Different(YasstabFields.POMPEE_YT, "O"));
                        var affectations = await affectationManager.GetAllAsync(dal.Dal, findOptions);
                        // TransferedVolume is overwritten for each destination tank, so the test
                        // uses that tank's own sum.
                        checkOperationData.TransferedVolume = affectations.Sum(x => (decimal)x.VOLUME_YT);
                        if (checkOperationData.TransferedVolume > 0)
                        {
                            result.AddFailure(new ValidationFailure("Le volume de la cuve " + destinationTank.Tank + " augmente sans cuve en origine"));
                        }
                    }
                }
            }
            else if (operationHeader.VCPASS_OP == 3)
            {
                ITankEndingInfo? origins = operation.Source as ITankEndingInfo;
                ITankEndingInfo? destinations = operation.Destination as ITankEndingInfo;

                // The two emptiness checks only add failures. Processing continues to the count
                // comparison either way.
                if (!origins.TankEndings().Any())
                {
                    result.AddFailure(new ValidationFailure("Pompage impossible car aucune cuve à prélever"));
                }
                if (!destinations.TankEndings().Any())
                {
                    result.AddFailure(new ValidationFailure("Pompage impossible car aucune cuve de destination"));
                }
                // Fewer source tanks than destination tanks ends the check. Example: one source
                // into two destinations fails and returns.
                if (origins.TankEndings().Count() < destinations.TankEndings().Count())
                {
                    result.AddFailure(new ValidationFailure("Pompage impossible car le nombre de cuves à prélever est < au nombre de cuves de destination"));
                    return;
                }

                // The detailed checks apply only when several source tanks feed a single
                // destination tank.
                if (operation.Source is MultipleTanksEndingInfo multi && operation.Destination is SingleTankEndingInfo single)
                {
                    var year = await parameters.GetYear();
                    foreach (var sourceTank in multi.Tanks)
                    {
                        // The destination product is re-read for every source tank. A missing
                        // product reports the problem and moves to the next source.
                        produit? destinationProduct = await ManagerFactory.GetManager<IProductManager>().GetByCode(dal.Dal, new ProductPk { Code = single.Tank.Product }).GetObjectAsync();
                        if (destinationProduct == null)
                        {
                            result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {sourceTank.Tank} produit {sourceTank.Product} dans la cuve {single.Tank.Tank} produit {single.Tank.Product}. " +
                                $"Lecture impossible du produit de destination"));
                            continue;
                        }
                        // An empty grouping code is reported, but the affectation query below
                        // still runs with that empty code.
                        if (destinationProduct.REGASS_PR == "")
                        {
                            result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {sourceTank.Tank} produit {sourceTank.Product} dans la cuve {single.Tank.Tank} produit {single.Tank.Product}. " +
                                $"Aucun code de regroupement n'est affecté au produit de destination"));
                        }

                        IAssemblyAffectationManager affectationManager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
                        var findOptions = new FindOptions();
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, year));
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, sourceTank.Tank));
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODPRO_PR, sourceTank.Product));
                        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODASS_XX, destinationProduct.REGASS_PR));
                        // Unlike the value-2 branch and GetAffectedTanks, which exclude POMPEE_YT
                        // "O", this filter excludes POMPEE_YT "N".
                        findOptions.AddCriterion(Criteria.Different(YasstabFields.POMPEE_YT, "N"));
                        var affectations = await affectationManager.GetAllAsync(dal.Dal, findOptions);
                        // No affectation of the source tank and product to the destination's
                        // assembly code is an error.
                        if (!affectations.Any())
                        {
                            result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {sourceTank.Tank} produit {sourceTank.Product} dans la cuve {single.Tank.Tank} produit {single.Tank.Product}. " +
                                $"La cuve pompée n'est pas affectée à l'assemblage {destinationProduct.REGASS_PR}"));
                        }

                        var firstAffectation = affectations.FirstOrDefault();
                        // Only the first affectation's volume is compared with the operation
                        // volume. With no affectation the lifted comparison is false, so no second
                        // failure is added. Example: affected 40 with operation volume 50 fails.
                        if ((decimal?)firstAffectation?.VOLUME_YT < operation.Volume)
                        {
                            result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {sourceTank.Tank} produit {sourceTank.Product} dans la cuve {single.Tank.Tank} produit {single.Tank.Product}. " +
                                $"Le volume pompé {operation.Volume} est > au volume affecté {firstAffectation?.VOLUME_YT} à l'assemblage {destinationProduct.REGASS_PR}"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when VCPDEG_OP is 2. It finds the first source tank that has a tasting
        /// reservation and, if one exists, checks every destination tank's product family chain,
        /// naming that source tank in the messages.
        /// </summary>
        private async Task CheckVcpTasting(ValidationResult result, WineryMovementOperationInfo operation, operent operationHeader)
        {
            if (operationHeader.VCPDEG_OP == 2)    //Contrôle du pompage dès que l'un des pompages est effectué
            {
                bool returnValue = false;
                // lastOrigin is set together with returnValue, and is read only when returnValue
                // is true.
                TankEndingInfo lastOrigin = null;

                ITankEndingInfo? sourceEnding = operation.Source as ITankEndingInfo;
                foreach (var sourceTankEnding in sourceEnding.TankEndings())
                {
                    // The search stops at the first reserved source tank. Later sources are not
                    // queried.
                    returnValue = await CheckTastingReservation(sourceTankEnding);
                    if (returnValue)
                    {
                        lastOrigin = sourceTankEnding;
                        break;
                    }
                }

                if (returnValue)
                {
                    ITankEndingInfo? destinationEnding = operation.Destination as ITankEndingInfo;
                    foreach (var destinationTankEnding in destinationEnding.TankEndings())
                    {
                        await CheckPumping(result, destinationTankEnding, lastOrigin);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the destination product to its family (CODFPR_FP) and then to its master family
        /// (CODGFP_GP). Each missing link adds an error and stops the walk. The chain passes only
        /// when the master family's VCPDEG_GP is "O".
        /// </summary>
        private async Task CheckPumping(ValidationResult result, TankEndingInfo destination, TankEndingInfo lastOrigin)
        {
            var productManager = ManagerFactory.GetManager<IProductManager>();

            var destinationProduct = await productManager.GetByCode(dal.Dal, new ProductPk { Code = destination.Product }).GetObjectAsync();
            if (destinationProduct == null)
            {
                result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {lastOrigin.Tank} produit {lastOrigin.Product} dans la cuve {destination.Tank} produit {destination.Product}. " +
                    $"Lecture impossible du produit de destination"));
            }
            else
            {
                var productFamilyManager = ManagerFactory.GetManager<IProductFamilyManager>();
                var destinationProductFamily = await productFamilyManager.GetByCode(dal.Dal, new ProductFamilyPk { Code = destinationProduct.CODFPR_FP }).GetObjectAsync();
                if (destinationProductFamily == null)
                {
                    result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {lastOrigin.Tank} produit {lastOrigin.Product} dans la cuve {destination.Tank} produit {destination.Product}. " +
                    $"Lecture impossible de la famille du produit destination"));
                }
                else
                {
                    var productMasterFamilyManager = ManagerFactory.GetManager<IProductMasterFamilyManager>();
                    var destinationProductMasterFamily = await productMasterFamilyManager.GetByCode(dal.Dal, new ProductMasterFamilyPk { Code = destinationProductFamily.CODGFP_GP }).GetObjectAsync();
                    if (destinationProductMasterFamily == null)
                    {
                        result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {lastOrigin.Tank} produit {lastOrigin.Product} dans la cuve {destination.Tank} produit {destination.Product}. " +
                    $"Lecture impossible de la grande famille du produit destination"));
                    }
                    else
                    {
                        if (destinationProductMasterFamily.VCPDEG_GP != "O")
                        {
                            result.AddFailure(new ValidationFailure($"Problème de pompage de la cuve {lastOrigin.Tank} produit {lastOrigin.Product} dans la cuve {destination.Tank} produit {destination.Product}. " +
                    $"La grande famille du produit destination n'est pas gérée dans le tableau d'analyse sensorielle"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one tasting reservation row exists for this exact tank and product
        /// pair. The current year is not part of the filter.
        /// </summary>
        private async Task<bool> CheckTastingReservation(TankEndingInfo tank)
        {
            var tastingReservationManager = ManagerFactory.GetManager<ITastingReservationManager>();
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(YdegresFields.CODCUV_CU, tank.Tank));
            findOptions.AddCriterion(Criteria.Equals(YdegresFields.CODPRO_PR, tank.Product));
            return await tastingReservationManager.CheckIfExistsAsync(dal.Dal, findOptions);
        }

        /// <summary>
        /// Compares the assembly affectations of one source tank with those of one destination tank
        /// for the parameter year, grouped by assembly code, and reports incompatible transfers.
        /// </summary>
        private async Task CheckAssemblyTransfer(ValidationResult result, CheckOperationData data, TankEndingInfo sourceTank, TankEndingInfo destinationTank)
        {
            var year = await parameters.GetYear();
            // The shared data object's TransferedVolume is reset and then set to the source's
            // affected volume, so after a loop over pairs it holds the last pair's value.
            data.TransferedVolume = 0;
            var originsAffected = await GetAffectedTanks(sourceTank.Tank, sourceTank.Product, year);
            data.TransferedVolume += originsAffected.Sum(x => x.Volume);
            var destinationAffected = await GetAffectedTanks(destinationTank.Tank, destinationTank.Product, year);
            // A source tank with no affectation passes without any check.
            if (originsAffected.Any())
            {
                if (destinationAffected.Any())
                {
                    bool assemblyPresent = false;

                    // Compatibility needs at least one assembly code present on both sides.
                    // Example: source {A1, A2} and destination {A2} pass; destination {B1} fails.
                    foreach (var ori in originsAffected)
                    {
                        if (destinationAffected.Where(des => des.Tank == ori.Tank).Any())
                        {
                            assemblyPresent = true;
                        }
                    }

                    if (!assemblyPresent)
                    {
                        result.AddFailure(new ValidationFailure($"Incompatibilité d'assemblage dans le transfert de la cuve {sourceTank.Tank} produit {sourceTank.Product} vers la cuve {destinationTank.Tank} produit {destinationTank.Product}. Le produit de destination n'a pas d'affectation en commun avec le produit origine"));
                    }
                }
                else
                {
                    // With an affected source and an unaffected destination, the destination
                    // volume before the operation is taken from the collected data. The transfer
                    // is refused when that volume is zero, including when the tank was not
                    // collected at all.
                    decimal destinationVolume = 0;
                    if (data.Data.DestinationTanks.Where(x => x.Tank == destinationTank.Tank && x.Product == destinationTank.Product).Any())
                    {
                        destinationVolume = data.Data.DestinationTanks.Where(x => x.Tank == destinationTank.Tank && x.Product == destinationTank.Product).Sum(x => x.TankVolume);
                    }
                    if (destinationVolume == 0)
                    {
                        result.AddFailure(new ValidationFailure($"Incompatibilité d'assemblage dans le transfert de la cuve {sourceTank.Tank} produit {sourceTank.Product} vers la cuve {destinationTank.Tank} produit {destinationTank.Product}. La cuve de destination n'est affectée à aucun assemblage"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns, for one tank and product in the given year, the unpumped affectations
        /// (POMPEE_YT not "O") as pairs of assembly code and volume. The tuple's Tank field holds
        /// the assembly code CODASS_XX, not a tank code.
        /// </summary>
        private async Task<ISet<(String Tank, decimal Volume)>> GetAffectedTanks(String tank, string product, string year)
        {
            ISet<(String Tank, decimal Volume)> tanksAffected = new HashSet<(string Tank, decimal Volume)>();
            IAssemblyAffectationManager affectationManager = ManagerFactory.GetManager<IAssemblyAffectationManager>();

            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, year));
            findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, tank));
            findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODPRO_PR, product));
            findOptions.AddCriterion(Criteria.Different(YasstabFields.POMPEE_YT, "O"));
            // Results are ordered by year, tank, product and pumped flag before grouping.
            findOptions.AddToOrderBy(new string[] { YasstabFields.ANNEEC_XX, YasstabFields.CODCUV_CU, YasstabFields.CODPRO_PR, YasstabFields.POMPEE_YT });
            var result = await affectationManager.GetAllAsync(dal.Dal, findOptions);
            if (result != null)
            {
                foreach (var assembly in result)
                {
                    // FirstOrDefault on value tuples yields (null, 0) when nothing matches, which
                    // is why the Tank member is tested against null.
                    var existingEntry = tanksAffected.FirstOrDefault(x => x.Tank == assembly.CODASS_XX);
                    if (existingEntry.Tank != null)
                    {
                        existingEntry.Volume += (decimal)assembly.VOLUME_YT;
                    }
                    else
                    {
                        tanksAffected.Add((assembly.CODASS_XX, (decimal)assembly.VOLUME_YT));
                    }
                }
            }
            return tanksAffected;

        }

        /// <summary>
        /// Builds the volume picture of one operation. With gaps, only GapVolume receives the
        /// operation volume. Without gaps, TransferedVolume starts at the operation volume and one
        /// ProductTank is recorded per distinct tank and product on each side.
        /// </summary>
        private async Task<CheckOperationData> CollectTankVolumesForCheckUpdated(WineryMovementOperationInfo operation)
        {
            CheckOperationData result = new CheckOperationData();
            if (!(operation.Gaps.Any()))
            {
                // The year selects which assembly volumes TastingAssemblyHelper reports for each
                // tank.
                var year = await parameters.GetYear();
                result.TransferedVolume += operation.Volume;

                if (operation.Source is ITankEndingInfo)
                {
                    foreach (var sourcetank in (operation.Source as ITankEndingInfo).TankEndings())
                    {
                        await UpdateOriginTankInfo(result, operation, sourcetank, year);
                    }
                }

                if (operation.Destination is ITankEndingInfo)
                {
                    foreach (TankEndingInfo destinationTank in (operation.Destination as ITankEndingInfo).TankEndings())
                    {
                        await UpdateDestinationTankInfo(result, operation, destinationTank, year);
                    }
                }
            }
            else
            {
                result.GapVolume += operation.Volume;
            }
            return result;
        }

        /// <summary>
        /// Records a source tank once per tank and product pair. TankVolume rebuilds the volume
        /// before the operation as final plus drawn, so final 80 with 20 drawn gives 100. A
        /// repeated pair only adds to VolumeTaken.
        /// </summary>
        private async Task UpdateOriginTankInfo(CheckOperationData result, WineryMovementOperationInfo operation, TankEndingInfo sourcetank, string year)
        {
            var assemblyProduct = result.Data.OriginTanks.FirstOrDefault(x => x.Tank.Equals(sourcetank.Tank) && x.Product.Equals(sourcetank.Product));

            if (assemblyProduct == null)
            {
                TastingAssemblyHelper assemblyHelper = new TastingAssemblyHelper(dal, year);
                assemblyProduct = new ProductTank()
                {
                    Product = sourcetank.Product,
                    Tank = sourcetank.Tank,
                    VolumeTaken = operation.Volume,
                    TankVolume = sourcetank.FinalVolume + operation.Volume,
                    RemainsToPump = (await assemblyHelper.GetVolume(sourcetank.Tank, sourcetank.Product)).MissingToPump
                };
                result.Data.OriginTanks.Add(assemblyProduct);
            }
            else
            {
                assemblyProduct.VolumeTaken += operation.Volume;
            }
        }

        /// <summary>
        /// Records a destination tank the same way. Here the volume before the operation is final
        /// minus received, so final 120 after receiving 20 gives 100.
        /// </summary>
        private async Task UpdateDestinationTankInfo(CheckOperationData result, WineryMovementOperationInfo operation, TankEndingInfo destinationTank, string year)
        {
            var assemblyProduct = result.Data.DestinationTanks.FirstOrDefault(d => d.Tank.Equals(destinationTank.Tank) && d.Product.Equals(destinationTank.Product));

            if (assemblyProduct == null)
            {
                TastingAssemblyHelper assemblyHelper = new TastingAssemblyHelper(dal, year);
                assemblyProduct = new ProductTank()
                {
                    Product = destinationTank.Product,
                    Tank = destinationTank.Tank,
                    VolumeTaken = operation.Volume,
                    TankVolume = destinationTank.FinalVolume - operation.Volume,
                    RemainsToPump = (await assemblyHelper.GetVolume(destinationTank.Tank, destinationTank.Product)).MissingToPump
                };
                result.Data.DestinationTanks.Add(assemblyProduct);
            }
            else
            {
                assemblyProduct.VolumeTaken += operation.Volume;
            }
        }

        /// <summary>
        /// Movement-level checks: header fields, per-operation gap thresholds, the source and
        /// destination visitors for valid movements, product-addition volume balance, bottling
        /// lots, overflow warnings, tank reservation and emptying rules, and finally tanks already
        /// used on other movements.
        /// </summary>
        private async Task CheckMovement(WineryMovementInfo obj, ValidationResult result)
        {
            // A label is always required. The movement instant and planned instant are required
            // only for valid movements.
            Validation.Check(result, Conditions.IsRequired<String>(), () => obj.Label, "La description est obligatoire");
            if (obj.Valid)
            {
                Validation.Check(result, Conditions.IsRequired<DateTime>(), () => obj.MovementInstant, "La date/heure est obligatoire");
                Validation.Check(result, Conditions.IsRequired<DateTime?>(), () => obj.PlannedInstant, "La date/heure d'enlevement est obligatoire");
            }
            // A movement without operations is reported but still goes on to the site check and
            // the later checks, with the loop treating a null list as empty.
            if (obj.Operations == null || obj.Operations.Count == 0)
            {
                result.AddFailure(new ValidationFailure("Ce mouvement ne contient pas d'opération"));
            }
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Site, "Le site est obligatoire");


            var parametersHelper = new ParametersHelper(dal.Dal);
            // PAR_TECART selects the gap rule: 1 compares the absolute gap in HL with PAR_ECARTS,
            // and any other value compares the gap as a percentage of the operation volume.
            var typeEcart = await parametersHelper.GetNumericParameter("PAR_TECART", "01");
            var volEcart = (decimal)await parametersHelper.GetNumericParameter("PAR_ECARTS", "01");
            ISet<(string Tank, bool IsReserved)> reservedTanks = new HashSet<(string Tank, bool IsReserved)>();
            // Tuples of tank, filled on this movement and emptied on this movement. The visitors
            // receive the set and return the updated one, so the flags carry across operations.
            HashSet<(string, bool, bool)> emptyTanks = new HashSet<(string Tank, bool FilledOnMovement, bool EmptiedOnMovement)>();
            foreach (var operation in obj.Operations ?? [])
            {
                decimal gapVolume = 0;
                decimal totalVolume = 0;
                if (operation.Source != null && operation.Destination != null)
                {

                    // An operation with a gain or loss gap takes the sum of all its gaps as gap
                    // volume and skips the product and tank-transfer checks. Operations without
                    // such gaps run those checks with a zero gap.
                    if(operation.Gaps.Any(x => x.Kind == GapKind.Gain) || operation.Gaps.Any(x => x.Kind == GapKind.Loss)){
                        gapVolume = operation.Gaps.Sum(x => x.GapVolume);
                    }
                    else{
                        await CheckProductMovement(obj, result, operation);
                        await CheckTankTransfertMovement(result, operation);
                    }

                    totalVolume += operation.Volume;
                    bool gapTest;
                    if(typeEcart == 1)
                    {
                        // Example with threshold 5: type 1 warns for a gap of -6 because 6 > 5.
                        // Otherwise a gap of 3 on 50 HL gives 3 * 100 / 50 = 6.00, which warns; a
                        // zero volume never warns.
                        gapTest = (Math.Abs(gapVolume) > volEcart);
                    }
                    else
                    {
                        gapTest = ((totalVolume > 0) && (Math.Round(Math.Abs(gapVolume) * 100 / Math.Abs(totalVolume),2) > volEcart));
                    }
                    // The gap warning is raised for valid movements, or for non-valid ones when
                    // the tenant counts non-valid volumes.
                    if(gapTest && (obj.Valid || await parameters.WithNonValidVolumes()))
                    {
                        result.AddFailure(new ValidationFailure($"Il existe un écart de {gapVolume} HL sur l'opération n° {operation.Operation}", FailureLevel.Warning));
                    }
                }

                // Entries name a tank and two volumes. A warning follows when the third item
                // exceeds the second, by their difference.
                List<(string, decimal, decimal)> destinationTanksOverflow = new List<(string, decimal, decimal)>();

                if(obj.Valid)
                {
                    // For valid movements both totals are rebuilt from zero: totalVolume gathers
                    // the product source and source visitor volumes, and gapVolume is reused to
                    // hold the destination visitor's total.
                    totalVolume = 0;
                    gapVolume = 0;
                    WineTankStatusProvider wineTankStatusProvider = new WineTankStatusProvider(dal);

                    // This returns the product ending's transferred volume for qualifying
                    // additions, and otherwise the zero passed in.
                    totalVolume = await CheckValidatedProductMovement(result, operation, totalVolume);

                    // The source visitor runs for tank sources, and for product sources that name
                    // tanks, unless the operation has a loss gap.
                    if (operation.Source is SingleTankEndingInfo || operation.Source is MultipleTanksEndingInfo || (operation.Source is ProductEndingInfo && operation.Source.GetTanksCount() > 0))
                    {
                        if (!operation.Gaps.Any(x => x.Kind == GapKind.Loss))
                        {
                            OperationCheckMovementSourceValidator sourceVisitor = new OperationCheckMovementSourceValidator(dal, result, operation, obj, emptyTanks);
                            await operation.Source?.Accept(sourceVisitor);
                            totalVolume += sourceVisitor.GetTotal();
                            emptyTanks = sourceVisitor.GetEmptyTanks();
                            foreach (var reserved in sourceVisitor.GetReservedTanks())
                            {
                                reservedTanks.Add(reserved);
                            }
                        }
                    }

                    // The destination visitor runs only for tank destinations and is skipped when
                    // the operation has a gain gap.
                    if (operation.Destination is SingleTankEndingInfo || operation.Destination is MultipleTanksEndingInfo)
                    {
                        if (!operation.Gaps.Any(x => x.Kind == GapKind.Gain))
                        {
                            OperationCheckMovementDestinationValidator destinationVisitor = new OperationCheckMovementDestinationValidator(dal, result, operation, obj, emptyTanks);
                            await operation.Destination?.Accept(destinationVisitor);
                            gapVolume += destinationVisitor.GetTotal();
                            emptyTanks = destinationVisitor.GetEmptyTanks();
                            destinationTanksOverflow.AddRange(destinationVisitor.GetOverflowedTanks());
                            foreach (var reserved in destinationVisitor.GetReservedTanks())
                            {
                                reservedTanks.Add(reserved);
                            }
                        }
                    }

                    if (operation.OperationObject.Type == OperationType.LiquidProductAddition || operation.OperationObject.Type == OperationType.DryProductAddition)
                    {
                        // For additions whose source names no tank, drawn and received volumes
                        // must match after rounding to two decimals. For example, 12.004 and 12.0
                        // match.
                        if (operation.Source.GetTanksCount() == 0)
                        {
                            if (Math.Round(totalVolume, 2) != Math.Round(gapVolume, 2))
                            {
                                result.AddFailure(new ValidationFailure($"Le volume prélevé {totalVolume} doit être indentique au volume destination {gapVolume} sur l'opération {operation.Operation}"));
                            }
                        }
                    }

                    //Bottling operations
                    await CheckBottlingOperation(obj, result, operation);

                    foreach (var destinationTankOverflow in destinationTanksOverflow)
                    {
                        // Example: a tank entry with 100 and 105 gives a warning that the tank
                        // overflows by 5 HL on this operation.
                        if (destinationTankOverflow.Item3 > destinationTankOverflow.Item2)
                        {
                            decimal volume = (destinationTankOverflow.Item3 - destinationTankOverflow.Item2);
                            String volumeStr = volume.ToString();
                            result.AddFailure(new ValidationFailure($"La cuve n°{destinationTankOverflow.Item1} déborde de {volumeStr} HL sur l'opération n°{operation.Operation}", FailureLevel.Warning));
                        }
                    }

                }

                // Runs after every operation on the sets gathered so far, so a tank recorded by an
                // earlier operation is reported again on each later one.
                await CheckSpecificTanks(result, reservedTanks, emptyTanks);
            }
            // Checked once for the whole movement, after every operation has been processed.
            await CheckTankPreviousUsage(obj, result);
        }

        /// <summary>
        /// Reports tanks the visitors flagged. Any unusable tank (IsReserved false) gives an error
        /// listing them; otherwise reserved tanks are listed only when PAR_RESMSG is set or the
        /// user's level is User. Under CantChangeTank, a tank both filled and emptied in the
        /// movement is an error.
        /// </summary>
        private async Task CheckSpecificTanks(ValidationResult result, ISet<(string Tank, bool IsReserved)> reservedTanks, HashSet<(string, bool, bool)> emptyTanks)
        {
            if (reservedTanks.Any())
            {
                var ctx = UserHelper.CreateUserContext();
                var parametersHelper = new ParametersHelper(dal.Dal);
                var showReservationMessage = await parametersHelper.GetBoolParameter("PAR_RESMSG", "01", false) || ctx.Level == UserLevel.User;

                if (reservedTanks.Any(x => x.IsReserved == false))
                {
                    // The list joins the tuples themselves, so each entry reads like "(code,
                    // False)" in the message.
                    result.AddFailure(new ValidationFailure("Les cuves " + String.Join(", ", reservedTanks.Where(x => x.IsReserved == false)) + " ne sont pas utilisables."));
                }
                else if (showReservationMessage)
                {
                    // This listing of reserved tanks is added with FailureLevel.Error.
                    result.AddFailure(new ValidationFailure("Les cuves " + String.Join(", ", reservedTanks.Where(x => x.IsReserved == true)) + " sont réservées.", FailureLevel.Error));
                }
            }
            if (await parameters.CantChangeTank())
            {
                foreach (var emptyTank in emptyTanks)
                {
                    if (emptyTank.Item2 && emptyTank.Item3)
                    {
                        result.AddFailure(new ValidationFailure("Vous ne pouvez pas remplir et vider la cuve " + emptyTank.Item1 + " au sein d'un même mouvement"));
                    }
                }
            }
        }

        private async Task CheckBottlingOperation(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation)
        {
            // Only disgorgement operations are checked. The tirage lines are read from storage for
            // this movement number and the operation's position, and at least one is required.
            if (operation.OperationObject.Type == OperationType.Bottling)
            {
                var movementTirageManager = ManagerFactory.GetManager<IMovementTirageManager>();
                var findoptions = new FindOptions();
                findoptions.AddCriterion(Criteria.Equals(MvttirFields.NUMMVT_MV, obj.MovementNumber));
                // The operation number is the operation's one-based position formatted on two
                // digits. For example, the third operation looks up lines numbered "03".
                findoptions.AddCriterion(Criteria.Equals(MvttirFields.NUMOPE_MO, (obj.Operations.IndexOf(operation) + 1).ToString("00")));
                findoptions.AddToOrderBy(new string[] { MvttirFields.NUMOPE_MO, MvttirFields.NUMLIG_MT });
                var tirageLots = await movementTirageManager.GetAllAsync(dal.Dal, findoptions);

                // Each tirage line needs a lot, a date, a time and a bottling entry, plus at least
                // one bottle count; every missing value adds its own failure.
                foreach (var tir in tirageLots)
                {
                    Validation.Check(result, Conditions.IsRequired<String>(), () => tir.NUMLOT_MT, "Lot de Tirage incorrect sur l'opération n°" + operation.Operation);
                    Validation.Check(result, Conditions.IsRequired<String>(), () => tir.DATTIR_MT, "Date de Tirage incorrect sur l'opération n°" + operation.Operation);
                    Validation.Check(result, Conditions.IsRequired<String>(), () => tir.HEUTIR_MT, "Heure de Tirage incorrect sur l'opération n°" + operation.Operation);
                    Validation.Check(result, Conditions.IsGreaterOrEqualTo(1), () => tir.NBRCOL_MT, "nombre de cols de Tirage incorrect sur l'opération n°" + operation.Operation);
                    Validation.Check(result, Conditions.IsRequired<String>(), () => tir.FLACON_MT, "Flaconnage de Tirage incorrect sur l'opération n°" + operation.Operation);
                }

                if (!tirageLots.Any())
                {
                    result.AddFailure(new ValidationFailure("Vous devez indiquer au minimum un lot de tirage sur l'opération " + operation.Operation));
                }
            }
        }

        /// <summary>
        /// For valid movements with a product source and no loss gap, checks that the product
        /// exists, that the quantity is not negative, and that the product's specifications
        /// authorise the operation. It returns the volume the caller should count as drawn.
        /// </summary>
        private async Task<decimal> CheckValidatedProductMovement(ValidationResult result, WineryMovementOperationInfo operation, decimal totalVolumeTransfered)
        {
            if (operation.Source is ProductEndingInfo)
            {
                if (!operation.Gaps.Any(x => x.Kind == GapKind.Loss))
                {
                    SpecificationsHelper specificationsHelper = new SpecificationsHelper(this.dal);
                    ProductEndingInfo endingInfo = (ProductEndingInfo)operation.Source;
                    if ((await ManagerFactory.GetManager<IProductManager>().GetByCode(dal.Dal, new ProductPk { Code = endingInfo.Product }).GetObjectAsync()) == null)
                    {
                        result.AddFailure(new ValidationFailure($"Produit incorrect sur l'opération {operation.Operation} ({endingInfo.Product})"));
                    }
                    if (endingInfo.Quantity < 0)
                    {
                        result.AddFailure(new ValidationFailure("Quantité de produit ajoutée incorrecte sur l'opération " + operation.Operation));
                    }
                    var modules = await ModulesManager.GetInstance(dal.Tenant);
                    // With the oenological stock module, both liquid and dry additions take the
                    // ending's transferred volume. Without it, only liquid additions do; dry
                    // additions keep the incoming total.
                    if (modules.Modules.OenologicalProductsStock)
                    {
                        if (operation.OperationObject.Type == OperationType.LiquidProductAddition || operation.OperationObject.Type == OperationType.DryProductAddition)
                        {
                            totalVolumeTransfered = endingInfo.TransferedVolume;
                        }
                    }
                    else
                    {
                        if (operation.OperationObject.Type == OperationType.LiquidProductAddition)
                        {
                            totalVolumeTransfered = endingInfo.TransferedVolume;
                        }
                    }
                    // The product is read again through ProductWorker to get the ProductInfo that
                    // IsOperationAuthorized expects.
                    var specificationsWorker = new ProductWorker(dal);
                    ProductInfo productInfo = await specificationsWorker.GetByCode(new ProductKey() { Code = endingInfo.Product });
                    if (!(await specificationsHelper.IsOperationAuthorized(productInfo, operation.Operation)))
                    {
                        result.AddFailure(new ValidationFailure($"Le produit est incorrect sur l'opération {operation.Operation} ({endingInfo.Product})"));
                    }
                }
            }
            return totalVolumeTransfered;
        }

        /// <summary>
        /// Checks tank-to-tank transfers pair by pair. A single source is paired with each
        /// destination tank, or each source tank with a single destination. When both sides hold
        /// several tanks, neither branch runs.
        /// </summary>
        private async Task CheckTankTransfertMovement(ValidationResult result, WineryMovementOperationInfo operation)
        {
            if ((operation.Source is SingleTankEndingInfo || operation.Source is MultipleTanksEndingInfo) && (operation.Destination is SingleTankEndingInfo || operation.Destination is MultipleTanksEndingInfo))
            {
                ParametersHelper parametersHelper = new ParametersHelper(dal.Dal);
                // PAR_TRASIT decides whether transfers between different sites are checked in
                // CheckTransfer.
                bool siteControl = await parametersHelper.GetBoolParameter("PAR_TRASIT", "01", false);
                if (operation.Source is SingleTankEndingInfo)
                {
                    SingleTankEndingInfo sourceInfo = (SingleTankEndingInfo)operation.Source;
                    MultipleTanksEndingInfo destinationMultiInfo = (MultipleTanksEndingInfo)operation.Destination;
                    foreach (var destinationInfo in destinationMultiInfo.Tanks)
                    {
                        await CheckTransfer(result, sourceInfo.Tank, destinationInfo, siteControl, operation.Operation);
                    }
                }
                else if (operation.Destination is SingleTankEndingInfo)
                {
                    SingleTankEndingInfo destinationInfo = (SingleTankEndingInfo)operation.Destination;
                    MultipleTanksEndingInfo sourceMultiInfo = (MultipleTanksEndingInfo)operation.Source;
                    foreach (var sourceInfo in sourceMultiInfo.Tanks)
                    {
                        await CheckTransfer(result, sourceInfo, destinationInfo.Tank, siteControl, operation.Operation);
                    }
                }
            }
        }

        /// <summary>
        /// With the oenological stock module and a product source, requires at least a product,
        /// batch or tank. For lot-managed products it checks that the vendor, product and batch
        /// name an existing lot, unless MVT_LOTOBL is set.
        /// </summary>
        private async Task CheckProductMovement(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation)
        {
            var modules = await ModulesManager.GetInstance(dal.Tenant);
            if (operation.Source is ProductEndingInfo && modules.Modules.OenologicalProductsStock)
            {
                var parametersHelper = new ParametersHelper(dal.Dal);
                var lotMovement = await parametersHelper.GetBoolParameter("MVT_LOTOBL", "01", false);
                ProductEndingInfo source = (ProductEndingInfo)operation.Source;
                MultipleTanksEndingInfo destination = (MultipleTanksEndingInfo)operation.Destination;
                // This failure needs all three fields to be exactly empty strings.
                if (source.Tank == "" && source.BatchNumber == "" && source.Product == "")
                {
                    result.AddFailure(new ValidationFailure("Information sur le produit oenologique incomplète. Vous devez saisir au moins un Lot ou une Cuve"));
                }
                else
                {
                    var productManager = ManagerFactory.GetManager<IProductManager>();
                    var product = await productManager.GetByCode(dal.Dal, new ProductPk { Code = source.Product }).GetObjectAsync();
                    if (product != null && product.GESLOT_PR == "O")
                    {
                        // The lot lookup happens for valid movements, or for non-valid ones when
                        // the product record's NUMLOT_PO is non-empty.
                        if (obj.Valid || product.NUMLOT_PO != "")
                        {
                            if (!lotMovement)
                            {
                                var oenologicalProductManager = ManagerFactory.GetManager<IOenologicalProductManager>();
                                var findOptions = new FindOptions();
                                findOptions.AddCriterion(Criteria.Equals(ProlotFields.CODTIE_TI, source.OenologicalStockInfo.Vendor));
                                findOptions.AddCriterion(Criteria.Equals(ProlotFields.CODPRO_PR, source.Product));
                                findOptions.AddCriterion(Criteria.Equals(ProlotFields.NUMLOT_PO, source.BatchNumber));
                                if (!(await oenologicalProductManager.CheckIfExistsAsync(dal.Dal, findOptions)))
                                {
                                    result.AddFailure(new ValidationFailure("Lot de produit oenologique inexistant"));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks one source-destination tank pair. When the operation's CHGPRD_OP is 1, both tanks
        /// must hold different products. With site control on, transfers between tanks whose
        /// locations belong to different sites are refused unless a PAR_TRANSIT translation allows
        /// them.
        /// </summary>
        private async Task CheckTransfer(ValidationResult result, TankEndingInfo source, TankEndingInfo destination, bool siteControl, string? operationCode)
        {
            OperationHelper operationHelper = new OperationHelper(dal);
            var chgprd = await operationHelper.GetNumericParameter(operationCode, "DXX", "CHGPRD_OP");
            if (chgprd == 1 && source.Product == destination.Product)
            {
                result.AddFailure(new ValidationFailure("Le produit de la cuve de destination n°" + destination.Tank + " doit être différent de celui de la cuve prélevé n°" + source.Tank));
            }
            if (siteControl)
            {
                string transitValue = "1";
                var tankManager = ManagerFactory.GetManager<ITankManager>();
                var sourceTank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = source.Tank }).GetObjectAsync();
                var destinationTank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = destination.Tank }).GetObjectAsync();
                var locationManager = ManagerFactory.GetManager<ILocationManager>();
                var originLocation = await locationManager.GetByCode(dal.Dal, new LocationPk { Code = sourceTank.CODLIE_LI }).GetObjectAsync();
                var destinationLocation = await locationManager.GetByCode(dal.Dal, new LocationPk { Code = destinationTank.CODLIE_LI }).GetObjectAsync();
                if (originLocation.CODSIT_SE != destinationLocation.CODSIT_SE)
                {
                    var translationManager = ManagerFactory.GetManager<ITranslationManager>();
                    // The translation is looked up with the site pair in either order, so one row
                    // serves both directions.
                    var translation = await translationManager.GetByCode(dal.Dal, new TranslationPk { Type = "PAR_TRANSIT", Code1 = originLocation.CODSIT_SE, Code2 = destinationLocation.CODSIT_SE }).GetObjectAsync();
                    if (translation == null)
                    {
                        translation = await translationManager.GetByCode(dal.Dal, new TranslationPk { Type = "PAR_TRANSIT", Code1 = destinationLocation.CODSIT_SE, Code2 = originLocation.CODSIT_SE }).GetObjectAsync();
                    }
                    // With no translation row, the value stays "1". Example: sites S1 and S2 with
                    // no row are refused, "2" refuses while pointing to transfer by tanker, and
                    // any other value allows the transfer.
                    transitValue = translation?.CORR01_IT ?? transitValue;
                    switch (transitValue)
                    {
                        case "1":
                            result.AddFailure(new ValidationFailure("Le transfert n'est pas autorisé entre les sites " + originLocation.CODSIT_SE + " et " + destinationLocation.CODSIT_SE));
                            break;
                        case "2":
                            result.AddFailure(new ValidationFailure("Le transfert n'est pas autorisé entre les sites " + originLocation.CODSIT_SE + " et " + destinationLocation.CODSIT_SE + ". Utilisez l'option de transfert de site par citerne"));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Collects every tank code named in the movement and reports the tanks the helper finds on
        /// other movements for the PlannedInstant. Each tank is listed once thanks to Distinct.
        /// </summary>
        private async Task CheckTankPreviousUsage(WineryMovementInfo obj, ValidationResult result)
        {
            WineTanksListVisitor tankVisitor = new WineTanksListVisitor();
            await EndingHierarchyBrowser.BrowseEndings(obj, tankVisitor);
            IList<String> tanks = tankVisitor.GetResult();

            var helper = new MovementValidationHelper(this.dal);
            IList<string> inPrevious = await helper.GetTanksInPreviousMovements(tanks, obj.PlannedInstant);
            if (inPrevious.Any())
            {
                result.AddFailure(new ValidationFailure("Attention les cuves suivantes sont déjà présentes sur des mouvements postérieurs : " + string.Join(", ", inPrevious.Distinct()), FailureLevel.Error));
            }
        }

        /// <summary>
        /// Check all movement operations
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private async Task CheckOperation(WineryMovementInfo obj, ValidationResult result)
        {
            // With no operation list at all nothing is checked here; CheckMovement later reports
            // the missing operations.
            if (obj.Operations == null)
            {
                return;
            }
            new InfoCache<OperationKey, operent, Model.Movement.OperationInfo, IOperationManager>(dal.Dal);

            foreach (WineryMovementOperationInfo? operation in obj.Operations)
            {
                decimal totalVolumeTransfered = 0;

                // A mixing batch, when given, must match a project header with Finished equal to
                // "N".
                if (!string.IsNullOrEmpty(operation.MixingBatch) && !(await ManagerFactory.GetManager<IMixingProjectHeaderManager>().CheckIfExistsAsync(dal.Dal, new MixingProjectHeaderPk { Batch = operation.MixingBatch, Finished = "N" })))
                {
                    result.AddFailure(new ValidationFailure("lotMixtion", operation.MixingBatch, "Le lot de mixtion n'existe pas"));
                }

                // A blending reference must match an assembly header by type, product and project.
                if (operation.Blending != null)
                {
                    if (!(await ManagerFactory.GetManager<IAssemblyHeaderManager>().CheckIfExistsAsync(dal.Dal, new AssemblyHeaderPk { Type = operation.Blending.Type, Product = operation.Blending.BlendingProduct, Project = operation.Blending.Project })))
                    {
                        result.AddFailure(new ValidationFailure("assemblage", $"Type : {operation.Blending.Type} / Produit : {operation.Blending.BlendingProduct} / Projet : {operation.Blending.Project}", "Le projet d'assemblage n'existe pas"));
                    }
                }

                // Only transfers, liquid or dry product additions, and bottling get type-specific
                // checks. Other operation types get only the batch and blending checks above.
                switch (operation.OperationObject.Type)
                {
                    case OperationType.TankTransfer:
                        totalVolumeTransfered = await CheckOperationTankTransfert(obj, result, operation, totalVolumeTransfered);
                        break;
                    case OperationType.LiquidProductAddition:
                    case OperationType.DryProductAddition:
                        await CheckOperationProductAddition(obj, result, operation);
                        break;
                    case OperationType.Bottling:
                        await CheckOperationBottling(obj, result, operation);
                        break;
                }
            }
        }

        /// <summary>
        /// For bottling: checks each source tank, then the mixing rules, and for valid movements
        /// compares the source's total volume with the bottled volume computed by
        /// WineryMovementOperationGapGenerator.
        /// </summary>
        private async Task CheckOperationBottling(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation)
        {
            if (operation.Source != null)
            {
                // The source is taken as a tank ending whenever it is not null.
                ITankEndingInfo sourceEnding = operation.Source as ITankEndingInfo;
                foreach (var sourceTankEnding in sourceEnding.TankEndings())
                {
                    await CheckOperationOrigin(obj, result, sourceTankEnding, operation.Operation);
                }
            }

            await CheckMixtion(obj, result, operation);

            if (obj.Valid)
            {
                if (operation.Source.GetTotalVolume() == 0)
                {
                    result.AddFailure(new ValidationFailure("Le volume total à prélever est null"));
                }

                decimal totalVolumeTransfered = await new WineryMovementOperationGapGenerator(dal).GetBottlingVolume(operation);

                if (totalVolumeTransfered == 0)
                {
                    result.AddFailure(new ValidationFailure("Le volume total tiré est null"));
                }
                else
                {
                    // The gap is a percentage of the bottled volume. Example: 106 HL drawn for 100
                    // bottled gives 6%, which warns; 105 gives 5%, which does not.
                    decimal diffPercent = Math.Abs((operation.Source.GetTotalVolume() - totalVolumeTransfered) / totalVolumeTransfered * 100);
                    if (diffPercent > 5)
                    {
                        result.AddFailure(new ValidationFailure($"Il y a un écart de {Math.Abs(operation.Source.GetTotalVolume() - totalVolumeTransfered)} HL entre le volume prélevé et le volume tiré", FailureLevel.Warning));
                    }
                }
            }
        }

        /// <summary>
        /// Checks a product addition when it has a destination: lot rules, each destination tank,
        /// dry quantity balance, mixing rules, the "PC" minimum quantity, and, with the stock
        /// module, lot stock and the alert threshold.
        /// </summary>
        private async Task CheckOperationProductAddition(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation)
        {
            if (operation.Destination != null)
            {
                var modules = await ModulesManager.GetInstance(dal.Tenant);
                ProductEndingInfo productEndingInfo = (ProductEndingInfo)operation.Source;

                var productManager = ManagerFactory.GetManager<IProductManager>();
                var product = await productManager.GetByCode(dal.Dal, new ProductPk { Code = productEndingInfo.Product }).GetObjectAsync();

                // Without the stock module, valid movements must give a batch number for
                // lot-managed products. With the module, lot rules are enforced further down.
                if (product != null && (obj.Valid) && product.GESLOT_PR == "O" && String.IsNullOrEmpty(productEndingInfo.BatchNumber) && !modules.Modules.OenologicalProductsStock)
                {
                    result.AddFailure(new ValidationFailure("Le numéro de lot est obligatoire pour le produit " + productEndingInfo.Product));
                }

                prolot? oenologicalProduct = null;
                // When a batch and vendor are both given, the lot must exist. A missing lot ends
                // the whole check here, skipping the destination tanks and the stock tests.
                if (!String.IsNullOrEmpty(productEndingInfo.BatchNumber) && !String.IsNullOrEmpty(productEndingInfo.OenologicalStockInfo.Vendor))
                {
                    var oenologicalProductManager = ManagerFactory.GetManager<IOenologicalProductManager>();
                    var findOptions = new FindOptions();
                    findOptions.AddCriterion(Criteria.Equals(ProlotFields.CODPRO_PR, productEndingInfo.Product));
                    findOptions.AddCriterion(Criteria.Equals(ProlotFields.NUMLOT_PO, productEndingInfo.BatchNumber));

                    findOptions.AddCriterion(Criteria.Equals(ProlotFields.CODTIE_TI, productEndingInfo.OenologicalStockInfo.Vendor));
                    oenologicalProduct = await oenologicalProductManager.GetQuery(dal.Dal, findOptions).FirstOrDefaultAsync();
                    if (oenologicalProduct == null)
                    {
                        result.AddFailure(new ValidationFailure($"Le lot de produit {productEndingInfo.BatchNumber} n'existe pas pour le produit {productEndingInfo.Product} et le fournisseur {productEndingInfo.OenologicalStockInfo.Vendor}"));
                        return;
                    }
                }

                MultipleTanksEndingInfo multi = (MultipleTanksEndingInfo)operation.Destination;
                foreach (var destinationTankEnding in multi.Tanks)
                {
                    await CheckOperationAddingProduct(obj, result, destinationTankEnding, operation.Operation);
                }
                if (operation.OperationObject.Type == OperationType.DryProductAddition && obj.Valid)
                {
                    // For valid dry additions, the source quantity must equal the sum of the
                    // destination tanks' quantities.
                    if (productEndingInfo.Quantity != multi.Tanks.Sum(x => x.Quantity))
                    {
                        result.AddFailure(new ValidationFailure("Le volume prélevé doit être identique au volume ajouté"));
                    }
                }

                await CheckMixtion(obj, result, operation);

                // Under the "PC" specific, each destination tank that received volume must reach
                // the operation's QTEMIN_OP, when that minimum is above zero.
                if (modules.Specific.Equals("PC"))
                {
                    foreach (var destination in multi.Tanks)
                    {
                        if (destination.TransferedVolume > 0)
                        {
                            var operationHelper = new OperationHelper(dal);
                            decimal minQty = Convert.ToDecimal(await operationHelper.GetNumericParameter(operation.Operation, "OXX", "QTEMIN_OP"));
                            if (minQty > 0 && destination.TransferedVolume < minQty)
                            {
                                var msg = "";
                                if (operation.OperationObject.Type == OperationType.LiquidProductAddition)
                                {
                                    msg = $"La quantité ajoutée est inférieure";
                                }
                                else
                                {
                                    msg = $"Le volume ajouté est inférieur";
                                }
                                result.AddFailure(new ValidationFailure($"{msg} à la limite fixée {minQty}"));
                            }
                        }
                    }
                }

                var parametersHelper = new ParametersHelper(dal.Dal);
                DateTime? stockUseDate = await parametersHelper.GetDateParameter("DAT_STKPOE", "01");
                // Stock tests apply only after the DAT_STKPOE date, for positive quantities drawn
                // from no tank and with a product. When the date parameter is null, the lifted
                // comparison is false and the tests are skipped.
                if (modules.Modules.OenologicalProductsStock && obj.MovementInstant > stockUseDate && productEndingInfo.Quantity > 0 && productEndingInfo.Tank == "" && !String.IsNullOrEmpty(productEndingInfo.Product))
                {
                    decimal availableQuantity = 0;
                    if (await CheckIfOenologicalProductIsValid(productEndingInfo.Product))
                    {
                        // A batch is needed for stock tests. Valid movements enter this branch
                        // even without one.
                        if (obj.Valid || !String.IsNullOrEmpty(productEndingInfo.BatchNumber))
                        {
                            // An expired lot (DATLIM_PO earlier than the movement instant, parsed
                            // with DateTime.Parse) gives only a warning; the stock test still
                            // runs.
                            if (oenologicalProduct != null && (!String.IsNullOrEmpty(oenologicalProduct.DATLIM_PO)) && DateTime.Parse(oenologicalProduct.DATLIM_PO) < obj.MovementInstant)
                            {
                                result.AddFailure(new ValidationFailure("Date limite du Produit Oenologique dépassée. La date limite d'utilisation est inférieure à la date d'utilisation.", FailureLevel.Warning));
                            }
                            StockHelper stockHelper = new StockHelper(dal);
                            StockSearchCriteria stockSearchCriteria = new StockSearchCriteria
                            {
                                Site = productEndingInfo.OenologicalStockInfo.Site,
                                Location = productEndingInfo.OenologicalStockInfo.Location,
                                Vendor = productEndingInfo.OenologicalStockInfo.Vendor,
                                Product = productEndingInfo.Product,
                                BatchNumber = productEndingInfo.BatchNumber
                            };

                            // The first test uses the stock of this one lot only, at
                            // PlannedInstant, or MovementInstant when no planned instant is given.
                            availableQuantity = (await stockHelper.GetAvailableQuantity(stockSearchCriteria, obj.PlannedInstant ?? obj.MovementInstant)).Available;
                            // Usable quantity is the source quantity plus the destination tanks'
                            // quantities, times POCOEF_PR. Example: 2 + 3 = 5, with coefficient
                            // 1.5, gives 7.5.
                            decimal tanksVolume = multi.Tanks.Sum(x => x.Quantity);
                            decimal usableQuantity = (productEndingInfo.Quantity + tanksVolume) * (decimal)product.POCOEF_PR;

                            if (usableQuantity > availableQuantity)
                            {
                                result.AddFailure(new ValidationFailure("Le stock disponible est insuffisant pour le lot identifié"));
                            }
                            else
                            {
                                // The alert-threshold test uses a second figure: the stock summed
                                // over all active lots of the product. It is taken at
                                // MovementInstant for a validated movement and at PlannedInstant
                                // (or MovementInstant without one) otherwise.
                                if (obj.Valid)
                                {
                                    availableQuantity = await GetAvailableQuantity(stockSearchCriteria, obj.MovementInstant);
                                }
                                else
                                {
                                    availableQuantity = await GetAvailableQuantity(stockSearchCriteria, obj.PlannedInstant ?? obj.MovementInstant);
                                }
                                // Example: usable 7.5 with threshold ASEUIL_PR 10 against 15
                                // available over all active lots gives 17.5 > 15, so a warning.
                                if (usableQuantity > 0 && usableQuantity + (decimal)product.ASEUIL_PR > availableQuantity)
                                {
                                    result.AddFailure(new ValidationFailure("La quantité disponible pour ce produit va passer sous le seuil d'alerte", FailureLevel.Warning));
                                }
                            }
                        }
                        else
                        {
                            // A non-valid movement without a batch: when MVT_LOTOBL is set, only a
                            // warning that the lot will be required at validation; otherwise this
                            // is an error.
                            if (await parametersHelper.GetBoolParameter("MVT_LOTOBL", "01", false))
                            {
                                result.AddFailure(new ValidationFailure("Attention, ce produit oenologique est coché 'Saisie du lot obligatoire'. Il faudra le saisir quand vous validerez ce mouvement ultérieurement", FailureLevel.Warning));
                            }
                            else
                            {
                                result.AddFailure(new ValidationFailure("La saisie du lot de ce produit oenologique est obligatoire, même pour les mouvements non validés. Pour la désactiver lors de l'enregistrement de mouvements non validés, un paramètre général existe dans la partie 'Mouvements'"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks each source and destination tank of a transfer, sums their transferred volumes,
        /// and for valid movements rejects a zero total on either side. It returns the destination
        /// total when a destination exists, else the source total.
        /// </summary>
        private async Task<decimal> CheckOperationTankTransfert(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation, decimal totalVolumeTransfered)
        {
            bool ori = false;
            bool des = false;
            if (operation.Source != null)
            {
                ori = true;
                totalVolumeTransfered = 0;
                ITankEndingInfo sourceEnding = operation.Source as ITankEndingInfo;
                if (sourceEnding != null)
                {
                    foreach (var tankEnding in sourceEnding.TankEndings())
                    {
                        // Each origin tank is checked for product, current product and reservation
                        // before its volume is added.
                        await CheckOperationOrigin(obj, result, tankEnding, operation.Operation);
                        totalVolumeTransfered += tankEnding.TransferedVolume;
                    }
                }
                if (obj.Valid && totalVolumeTransfered == 0)
                {
                    // The same failure key and message are used for an empty source total and,
                    // below, for an empty destination total.
                    result.AddFailure(new ValidationFailure("totalVolumeTransfered", totalVolumeTransfered, "Le volume à prélever est null"));
                }
            }

            if (operation.Destination != null)
            {
                des = true;
                totalVolumeTransfered = 0;
                ITankEndingInfo destinationEnding = operation.Destination as ITankEndingInfo;
                if (destinationEnding != null)
                {
                    foreach (var tankEnding in destinationEnding.TankEndings())
                    {
                        await CheckOperationDestination(obj, result, operation, tankEnding);
                        totalVolumeTransfered += tankEnding.TransferedVolume;
                    }
                }
                if (obj.Valid && totalVolumeTransfered == 0)
                {
                    result.AddFailure(new ValidationFailure("totalVolumeTransfered", totalVolumeTransfered, "Le volume à prélever est null"));
                }
            }

            if (operation.Source != null && operation.Destination != null)
            {
                if (!ori)
                {
                    if (des)
                    {
                        result.AddFailure(new ValidationFailure("Attention, vous n'avez indiqué aucune cuve à prélever. ", FailureLevel.Warning));
                    }
                }
                if (ori && !des)
                {
                    result.AddFailure(new ValidationFailure("Attention, vous n'avez indiqué aucune cuve de destination. ", FailureLevel.Warning));
                }
            }
            // Mixing rules are checked for every transfer, after both sides.
            await CheckMixtion(obj, result, operation);
            return totalVolumeTransfered;
        }

        /// <summary>
        /// Sums availability at the given date over every active lot (LOTACT_PO "O") of the
        /// criteria's product. The passed criteria object is modified: batch, product and vendor
        /// are replaced per lot, while site and location are kept.
        /// </summary>
        private async Task<decimal> GetAvailableQuantity(StockSearchCriteria stockSearchCriteria, DateTime date)
        {
            decimal quantity = 0;
            StockHelper stockHelper = new StockHelper(dal);
            var oenologicalProductManager = ManagerFactory.GetManager<IOenologicalProductManager>();
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(ProlotFields.CODPRO_PR, stockSearchCriteria.Product));
            findOptions.AddCriterion(Criteria.Equals(ProlotFields.LOTACT_PO, "O"));
            var oenologicalProducts = await oenologicalProductManager.GetAllAsync(dal.Dal, findOptions);
            foreach (var oenologicalProduct in oenologicalProducts)
            {
                stockSearchCriteria.BatchNumber = oenologicalProduct.NUMLOT_PO;
                stockSearchCriteria.Product = oenologicalProduct.CODPRO_PR;
                stockSearchCriteria.Vendor = oenologicalProduct.CODTIE_TI;

                StockQuantities quantities = await stockHelper.GetAvailableQuantity(stockSearchCriteria, date);
                quantity += quantities.Available;
            }
            return quantity;
        }

        /// <summary>
        /// A product qualifies when its type is "PS" or "PL" and exactly one of PROFAB_PR and
        /// GESLOT_PR is "O". For example, "N" and "O" qualify while "O" and "O" do not. An unknown
        /// product does not qualify.
        /// </summary>
        private async Task<Boolean> CheckIfOenologicalProductIsValid(string productCode)
        {
            bool result = false;
            var productManager = ManagerFactory.GetManager<IProductManager>();
            var product = await productManager.GetByCode(dal.Dal, new ProductPk { Code = productCode }).GetObjectAsync();
            if (product != null)
            {
                if (product.TYPPRO_PR == "PS" || product.TYPPRO_PR == "PL")
                {
                    if (product.PROFAB_PR != "O" && product.GESLOT_PR == "O" || product.PROFAB_PR == "O" && product.GESLOT_PR != "O")
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies mixing-project rules when the module is active and the operation's MixingBatch
        /// is not "O". For operations whose MJVMIX_OP is not "N", each relevant tank is marked by
        /// whether its final volume stays at or below its production volume. The marks then go to
        /// CheckMixtionDetails.
        /// </summary>
        private async Task CheckMixtion(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation)
        {
            var mManager = await ModulesManager.GetInstance(dal.Tenant);
            if (operation.MixingBatch == "O" || !mManager.Modules.MixingProjects)
            {
                return;
            }

            ISet<(String tank, bool isTop)> topMixtion = new HashSet<(String, bool)>();
            MixingHelper mixingHelper = new MixingHelper(dal);
            var operManager = ManagerFactory.GetManager<IOperationManager>();
            const string MIXING_OPERATION_CATEGORY_NO = "N";
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(OperentFields.CODOPE_OP, operation.Operation));
            findOptions.AddCriterion(Criteria.Different(OperentFields.MJVMIX_OP, MIXING_OPERATION_CATEGORY_NO));
            if (await operManager.CheckIfExistsAsync(dal.Dal, findOptions))
            {
                // Transfers mark their source tanks and additions their destination tanks. Other
                // types add no entry, so the details check does nothing for them.
                switch (operation.OperationObject.Type)
                {
                    case OperationType.TankTransfer:
                        ITankEndingInfo origin = operation.Source as ITankEndingInfo;
                        foreach (var tankEnding in origin.TankEndings())
                        {
                            decimal finalVolume = tankEnding.FinalVolume;
                            decimal productionVolume = await mixingHelper.GetProductionVolume(tankEnding.Tank);
                            // Example: final 60 against production 50 marks the tank false; final
                            // 40 marks it true.
                            if (finalVolume > productionVolume)
                            {
                                topMixtion.Add((tankEnding.Tank, false));
                            }
                            else
                            {
                                topMixtion.Add((tankEnding.Tank, true));
                            }
                        }
                        break;
                    case OperationType.LiquidProductAddition:
                    case OperationType.DryProductAddition:
                        ITankEndingInfo destination = operation.Destination as ITankEndingInfo;
                        foreach (var tankEnding in destination.TankEndings())
                        {
                            decimal finalVolume = tankEnding.FinalVolume;
                            decimal productionVolume = await mixingHelper.GetProductionVolume(tankEnding.Tank);
                            if (finalVolume > productionVolume)
                            {
                                topMixtion.Add((tankEnding.Tank, false));
                            }
                            else
                            {
                                topMixtion.Add((tankEnding.Tank, true));
                            }
                        }
                        break;
                }
            }
            else
            {
                // Operations outside the mixing category get a single entry with an empty tank and
                // false, which sends transfers through the final-volume check in
                // CheckMixtionDetails.
                topMixtion.Add(("", false));
            }

            await CheckMixtionDetails(result, topMixtion, operation);
        }

        /// <summary>
        /// For each marked entry, a true mark on a transfer runs the category and volume checks
        /// over all source and destination tanks. A false mark on a transfer reports each source
        /// tank whose final volume is below its production volume. These checks repeat once per
        /// entry.
        /// </summary>
        private async Task CheckMixtionDetails(ValidationResult result, ISet<(String tank, bool isTop)> topMixtion, WineryMovementOperationInfo operation)
        {
            MixingHelper mixingHelper = new MixingHelper(dal);
            foreach (var top in topMixtion)
            {
                if (top.isTop)
                {
                    if (operation.OperationObject.Type == OperationType.TankTransfer)
                    {
                        ITankEndingInfo? source = operation.Source as ITankEndingInfo;
                        if (source != null)
                        {
                            ITankEndingInfo? destination = operation.Destination as ITankEndingInfo;
                            if (destination != null)
                            {
                                await CheckMixtionCategory(result, source.TankEndings(), destination.TankEndings());
                                await CheckVolume(result, operation.Source, operation.Destination);
                            }
                        }
                    }
                }
                else
                {
                    ISet<(String tank, decimal volume)> surplusToPump = new HashSet<(String tank, decimal volume)>();
                    if (operation.OperationObject.Type == OperationType.TankTransfer)
                    {
                        if (operation.Source != null)
                        {
                            ITankEndingInfo origin = operation.Source as ITankEndingInfo;
                            foreach (var tankEnding in origin.TankEndings())
                            {
                                surplusToPump.Add((tankEnding.Tank, tankEnding.FinalVolume));
                            }
                            foreach (var surplus in surplusToPump)
                            {
                                decimal finalVolume = surplus.Item2;
                                decimal productionVolume = await mixingHelper.GetProductionVolume(surplus.Item1);
                                if (finalVolume < productionVolume)
                                {
                                    result.AddFailure(new ValidationFailure("La somme des volumes finaux est inférieure au volume réservé restant à effectuer"));
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// For each source tank, adds to its final volume every destination's final volume minus
        /// its production volume, and fails when the sum is below the source's production volume.
        /// Example: source final 30 with production 50, destination final 40 with production 10,
        /// gives 30 + 30 = 60, which passes.
        /// </summary>
        private async Task CheckVolume(ValidationResult result, WineryMovementOperationEndingInfo origins, WineryMovementOperationEndingInfo destinations)
        {
            // Being sets of tuples, two tanks with the same code and final volume count only once.
            ISet<(String tank, decimal finalVolume)> originVolumeByTank = new HashSet<(String tank, decimal finalVolume)>();
            ISet<(String tank, decimal finalVolume)> destinationVolumeByTank = new HashSet<(String tank, decimal finalVolume)>();
            if (origins is ITankEndingInfo)
            {
                if (destinations is ITankEndingInfo)
                {
                    foreach (TankEndingInfo origin in (origins as ITankEndingInfo).TankEndings())
                    {
                        originVolumeByTank.Add((origin.Tank, origin.FinalVolume));
                    }
                    foreach (TankEndingInfo destination in (destinations as ITankEndingInfo).TankEndings())
                    {
                        destinationVolumeByTank.Add((destination.Tank, destination.FinalVolume));
                    }
                }
            }
            MixingHelper mixingHelper = new MixingHelper(dal);
            foreach (var origin in originVolumeByTank)
            {
                decimal finalVolume = 0;
                decimal volume = await mixingHelper.GetProductionVolume(origin.tank);
                finalVolume += origin.finalVolume;
                foreach (var destination in destinationVolumeByTank)
                {
                    finalVolume += destination.finalVolume - await mixingHelper.GetProductionVolume(destination.tank);
                }
                if (finalVolume < volume)
                {
                    result.AddFailure(new ValidationFailure("La somme des volumes finaux est inférieur au volume réservé restant à effectuer"));
                }
            }
        }

        /// <summary>
        /// Takes the mixing category of each source tank's product and requires every destination
        /// product to share it. A source tank without a tank code or product keeps the previous
        /// category, which starts empty.
        /// </summary>
        private async Task CheckMixtionCategory(ValidationResult result, IEnumerable<TankEndingInfo> source, IEnumerable<TankEndingInfo> destination)
        {
            if (source.Any())
            {
                String mixingCategory = "";
                var productManager = ManagerFactory.GetManager<IProductManager>();
                foreach (var sourceTankEnding in source)
                {
                    if (!(String.IsNullOrEmpty(sourceTankEnding.Tank) || String.IsNullOrEmpty(sourceTankEnding.Product)))
                    {
                        produit? product = await productManager.GetByCode(dal.Dal, new ProductPk { Code = sourceTankEnding.Product }).GetObjectAsync();
                        mixingCategory = product.CATMIX_PR;
                    }
                    foreach (var destinationTankEnding in destination)
                    {
                        produit? destinationProduct = await productManager.GetByCode(dal.Dal, new ProductPk { Code = destinationTankEnding.Product }).GetObjectAsync();
                        if (destinationProduct.CATMIX_PR != mixingCategory)
                        {
                            result.AddFailure(new ValidationFailure($"La catégorie du produit dans la cuve {sourceTankEnding.Tank} ne correspond pas à la catégorie du produit {destinationTankEnding.Product}. Catégorie attendue : {mixingCategory}"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks one source tank: a product is required and the tank's reservation is checked. The
        /// product comparison runs only when the movement and planned instants differ;
        /// CheckTankProduct reports only when passed "D".
        /// </summary>
        private async Task CheckOperationOrigin(WineryMovementInfo obj, ValidationResult result, TankEndingInfo origin, string operation)
        {
            if (!String.IsNullOrEmpty(origin.Tank))
            {
                Validation.Check(result, Conditions.IsRequired<String>(), () => origin.Product, "Produit inconnu dans la cuve " + origin.Tank);
                if (obj.MovementInstant != obj.PlannedInstant)
                {
                    await CheckTankProduct(obj, result, origin.Tank, origin.Product, "O");
                }
                await CheckReservation(obj, result, origin.Tank, origin.TransferedVolume, operation);

            }
        }

        /// <summary>
        /// Checks one destination tank: product required, a current-product warning when the
        /// instants differ, a different product from every source tank when CHGPRD_OP is 1, and a
        /// non-zero received volume.
        /// </summary>
        private async Task CheckOperationDestination(WineryMovementInfo obj, ValidationResult result, WineryMovementOperationInfo operation, TankEndingInfo destination)
        {
            if (!String.IsNullOrEmpty(destination.Tank))
            {
                Validation.Check(result, Conditions.IsRequired<String>(), () => destination.Product, $"Produit inconnu dans la cuve {destination.Tank}");
                if (obj.MovementInstant != obj.PlannedInstant)
                {
                    await CheckTankProduct(obj, result, destination.Tank, destination.Product, "D");
                }
                var operationHelper = new OperationHelper(dal);
                bool chgprd = await operationHelper.GetNumericParameter(operation.Operation, "DXX", "CHGPRD_OP") == 1;
                if (operation.Source != null && chgprd && CheckIfProductIsInOtherTanks(destination.Product, operation.Source))  //Check destination product != to source product
                {
                    result.AddFailure(new ValidationFailure("", destination.Tank, $"Le produit de la cuve de destination (n° {destination.Tank}) doit être différent de celui de la cuve prélevée"));
                }
                if (destination.TransferedVolume == 0)
                {
                    result.AddFailure(new ValidationFailure("", destination.Tank, "Le volume de la cuve de destination est null"));
                }

            }
        }

        /// <summary>
        /// True when any tank of the ending holds the given product. The ending is taken as a tank
        /// ending.
        /// </summary>
        private bool CheckIfProductIsInOtherTanks(String product, WineryMovementOperationEndingInfo endingInfo)
        {
            return (endingInfo as ITankEndingInfo).TankEndings().Where(x => x.Product == product).Any();
        }

        /// <summary>
        /// Checks one destination tank of a product addition. For operations with OPENET_OP "O",
        /// the tank must hold no product; for others a product is required. The current product and
        /// the reservation are then checked as for transfers.
        /// </summary>
        private async Task CheckOperationAddingProduct(WineryMovementInfo obj, ValidationResult result, TankEndingInfo destination, string operation)
        {
            if (!String.IsNullOrEmpty(destination.Tank))
            {
                var ope = await ManagerFactory.GetManager<IOperationManager>().GetByCode(dal.Dal, new OperationPk { Code = operation }).GetObjectAsync();
                if (ope.OPENET_OP != "O")
                {
                    Validation.Check(result, Conditions.IsRequired<String>(), () => destination.Product, "Produit inconnu dans la cuve " + destination.Tank);
                }
                else if (!String.IsNullOrEmpty(destination.Product))
                {
                    result.AddFailure(new ValidationFailure("Les opérations de nettoyage concernent uniquement les cuves vides. Vérifiez la cuve " + destination.Tank));
                }

                if (obj.MovementInstant != obj.PlannedInstant)
                {
                    await CheckTankProduct(obj, result, destination.Tank, destination.Product, "D");
                }

                await CheckReservation(obj, result, destination.Tank, destination.TransferedVolume, operation);
            }
        }

        /// <summary>
        /// Computes the tank volume before this transfer. For every inventory detail of type "D" on
        /// the tank whose header of type "D" has VFIGEE_IV "O", it warns when the volume left would
        /// fall below the reserved volume. Example: 100 before, 30 drawn and 80 reserved gives 70
        /// &lt; 80, so a warning.
        /// </summary>
        private async Task CheckReservation(WineryMovementInfo obj, ValidationResult result, string tank, decimal transferedVolume, string operation)
        {
            decimal volumeBeforeTransfer = await GetTankVolume(obj, tank, operation);
            var wineTankStatusProvider = new WineTankStatusProvider(dal);
            var tankInventoryDetailManager = ManagerFactory.GetManager<ITankInventoryDetailManager>();
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(InventdFields.CODCUV_CU, tank));
            findOptions.AddCriterion(Criteria.Equals(InventdFields.TYPINV_IV, "D"));
            var inventoryDetails = await tankInventoryDetailManager.GetAllAsync(dal.Dal, findOptions);
            foreach (var inventoryDetail in inventoryDetails)
            {
                var inventoryManager = ManagerFactory.GetManager<ITankInventoryHeaderManager>();
                var findOptions2 = new FindOptions();
                findOptions2.AddCriterion(Criteria.Equals(InventeFields.CODINV_IV, inventoryDetail.CODINV_IV));
                findOptions2.AddCriterion(Criteria.Equals(InventeFields.TYPINV_IV, "D"));
                findOptions2.AddCriterion(Criteria.Equals(InventeFields.VFIGEE_IV, "O"));
                var inventoryHeader = await inventoryManager.CheckIfExistsAsync(dal.Dal, findOptions2);
                if (inventoryHeader)
                {
                    decimal reservedVolume = await wineTankStatusProvider.GetReservedVolume(tank, "D");
                    if (volumeBeforeTransfer - transferedVolume < reservedVolume)
                    {
                        result.AddFailure(new ValidationFailure("volume", reservedVolume, $"Le volume prélevé ({transferedVolume} HL) est supérieur au volume disponible", FailureLevel.Warning));
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the tank volume at MovementInstant, counting all movements or only valid
        /// ones depending on the tenant, then applies this movement's own lines for the given
        /// operation number. Example: 100 with an origin line of 30 gives 70; a destination line
        /// adds instead.
        /// </summary>
        private async Task<decimal> GetTankVolume(WineryMovementInfo obj, string tank, string operation)
        {
            WineTankInformationsProvider wineTankInformationsProvider = new WineTankInformationsProvider(this.dal);
            WineTankInformations wineTankInformations = await wineTankInformationsProvider.GetInformationsAtDate(tank, obj.MovementInstant);
            bool isCuverieMode = await ParametersHandler.GetInstance(dal.Tenant).WithNonValidVolumes();
            decimal volume = (isCuverieMode) ? wineTankInformations.VolumeAllMovements : wineTankInformations.VolumeValidMovements;
            IMovementLineManager movementLineManager = ManagerFactory.GetManager<IMovementLineManager>();
            var findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, obj.MovementNumber));
            findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMOPE_MO, operation));

            foreach (var movementLine in await movementLineManager.GetAllAsync(dal.Dal, findOptions))
            {
                if (movementLine.TYPORI_ML == "K" && movementLine.CODORI_ML == tank)
                {
                    volume -= (decimal)movementLine.VOLUME_ML;
                }
                if (movementLine.TYPDES_ML == "K" && movementLine.CODDES_ML == tank)
                {
                    volume += (decimal)movementLine.VOLUME_ML;
                }
            }
            return volume;
        }

        private async Task CheckTankProduct(WineryMovementInfo obj, ValidationResult result, string tank, string product, string destinationOrigin)
        {
            // A fresh parameter instance for the same tenant as the field.
            ApplicationParameters parameters = ParametersHandler.GetInstance(dal.Tenant);
            WineTankInformationsProvider wineTankInformationsProvider = new WineTankInformationsProvider(this.dal);
            WineTankInformations wineTankInformations = await wineTankInformationsProvider.GetInformationsAtDate(tank, obj.MovementInstant);
            String tankProduct = "";
            if (await parameters.WithNonValidVolumes())
            {
                tankProduct = wineTankInformations.ProductAllMovements;
            }
            else
            {
                tankProduct = wineTankInformations.ProductValidMovements;
            }
            // Warns only for destination tanks ("D") whose current product is known and differs
            // from the one in the movement. Origin calls and tanks with no current product pass.
            if (product != tankProduct && !(string.IsNullOrEmpty(tankProduct)) && destinationOrigin == "D")
            {
                result.AddFailure(new ValidationFailure("", product, "Le produit pour cette cuve n'est plus celui utilisé actuellement dans ce mouvement", FailureLevel.Warning));
            }
        }
    }
}
