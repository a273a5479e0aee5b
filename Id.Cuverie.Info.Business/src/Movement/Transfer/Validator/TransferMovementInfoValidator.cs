/*
 * Validates a cistern (tank-truck) transfer movement and collects every problem into one shared
 * ValidationResult, without stopping at the first one. DoValidation checks the header fields
 * first. It then asks, in order, whether the site pair allows cistern transfers, whether the trip
 * number is already taken by the same cistern that day, whether each compartment's stored lines,
 * tanks and products are consistent, and whether the resulting tank volumes stay within capacity.
 * Parameters, tank states and stored movement lines are all read through the data access object
 * kept in a field. A last check lists destination tanks that already appear on later movements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Interface;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement.Common;
using Id.Cuverie.Info.Business.Movement.Mixing;
using Id.Cuverie.Info.Business.Oenology.Stock;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.Product;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Transfer;
using Id.Cuverie.Model.Product;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;
using static Id.Common.Validation.Validation;
using InterfFields = Id.Cuverie.Data.Entities.Model.InterfFields;
using MvtentFields = Id.Cuverie.Data.Entities.Model.MvtentFields;
using MvtligFields = Id.Cuverie.Data.Entities.Model.MvtligFields;

namespace Id.Cuverie.Info.Business.Movement.Transfer.Validator
{
    /// <summary>
    /// Holds the data access object and the previously known state of the transfer. Both are fixed
    /// at construction and shared by every check.
    /// </summary>
    public class TransferMovementInfoValidator : AbstractAsyncValidator<TransferMovementInfo>
    {
        IDalCuverie dal;
        /// <summary>
        /// When this is null and a compartment has no stored origin or destination lines,
        /// CheckCompartments takes the compartment volume as the matching side's volume, so that
        /// side's comparison cannot fail.
        /// </summary>
        TransferMovementInfo previousObject;

        public TransferMovementInfoValidator(IDalCuverie dal, TransferMovementInfo previousObject)
        {
            this.dal = dal;
            this.previousObject = previousObject;

        }

		/// <summary>
		/// All checks write into the same result object and none of them returns early. A movement
		/// with several problems therefore reports all of them together.
		/// </summary>
		protected async override Task DoValidation(TransferMovementInfo obj, ValidationResult result, CancellationToken cancellationToken = default)
		{
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Cistern, "La citerne est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Driver, "Le chauffeur est obligatoire");

            Validation.Check(result, Conditions.IsRequired<DateTime>(), () => obj.MovementInstant, "La date est obligatoire");
            // The pickup date is only required when the release-control module is enabled.
            if((await ModulesManager.GetInstance(dal.Tenant)).Modules.ReleaseControl == true)
                Validation.Check(result, Conditions.IsRequired<DateTime?>(), () => obj.PlannedInstant, "La date d'enlèvement est obligatoire");

            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.ExpeditionSite, "Le site d'expéditeur est obligatoire");
            Validation.Check(result, Conditions.IsRequired<string>(), () => obj.Site, "Le site destinataire est obligatoire");
			// The expedition site is compared with the destination site, so a transfer from a site
			// to itself is refused.
			Validation.Check(result, Conditions.IsDifferent(obj.Site), () => obj.ExpeditionSite, "Le site expéditeur doit être différent du site destinataire");

			// These awaits run one after another. CheckCompartments also runs the product stock
			// check before it looks at the compartments.
			await CheckIfTransferIsAutorised(obj, result);
			await CheckTransferUnicity(obj, result);
			await CheckCompartments(obj, result);
            await CheckVolume(obj, result);

			// On contrôle que les cuves utilisées lors du transfert n'ont pas servies antérieurement
            List<string> destinationTankCodes = new();
            // Destination tanks from all compartments are pooled here. Distinct then removes a
            // tank listed in several compartments before the lookup.
            foreach (TransferMovementCisternCompartmentInfo compartment in obj.CisternCompartments)
            {
                if (compartment.Destinations != null)
                    destinationTankCodes.AddRange(compartment.Destinations.Select(x => x.Tank));
            }
            MovementValidationHelper helper = new MovementValidationHelper(dal);
            // The transfer's own lines are stored at its movement instant, so later means after it.
            IList<string> inPrevious = await helper.GetTanksInPreviousMovements(destinationTankCodes.Distinct().ToList(), obj.MovementInstant);
            // One failure names every tank found, joined with commas, rather than one failure per
            // tank.
            if (inPrevious.Any())
                result.AddFailure(new ValidationFailure("Attention les cuves suivantes sont déjà présentes sur des mouvements postérieurs : " + string.Join(", ", inPrevious), FailureLevel.Error));
		}
        
        /// <summary>
        /// Projects each tank's volume after the transfer, one compartment at a time, and warns
        /// when a tank would overflow or go negative. Each tank starts from its valid-movement
        /// volume at the movement instant, origins are subtracted and destinations added. For
        /// example, if tank B holds 50 HL, has a capacity of 60 and receives 30 HL, it ends at 80
        /// HL and the warning says it overflows by 20 HL.
        /// </summary>
        private async Task CheckVolume(TransferMovementInfo obj, ValidationResult result)
        {
            ITankManager manager = ManagerFactory.GetManager<ITankManager>();
            WineTankInformationsProvider infoProvider = new WineTankInformationsProvider(dal);

            foreach (TransferMovementCisternCompartmentInfo compartment in obj.CisternCompartments)
            {
                // The dictionary is rebuilt for every compartment, so the volumes of different
                // compartments are never added together.
                Dictionary<string, double> volumes = new Dictionary<string, double>();
                double maxVolume = 0;

                foreach(OriginTransferEndingInfo ori in compartment.Origins)
                {
					// The stored volume is loaded only the first time a tank is seen. If a tank is
					// listed twice, or appears as both origin and destination in one compartment,
					// its movements net out against a single starting value.
					if (!volumes.ContainsKey(ori.Tank))
                    {
						var tankInformations = await infoProvider.GetInformationsAtDate(ori.Tank, obj.MovementInstant);
						volumes.Add(ori.Tank, (double)tankInformations.VolumeValidMovements);
					}
                    volumes[ori.Tank] -= (double)ori.TransferedVolume;
				}

				foreach (TransferEndingInfo des in compartment.Destinations)
                {
                    if (!volumes.ContainsKey(des.Tank))
                    {
						var tankInformations = await infoProvider.GetInformationsAtDate(des.Tank, obj.MovementInstant);
						volumes.Add(des.Tank, (double)tankInformations.VolumeValidMovements);
					}
                    volumes[des.Tank] += (double)des.TransferedVolume;
				}

                // The tank and the operation are reloaded for every tank in the dictionary, even
                // though the operation is the same for the whole compartment.
                foreach (var volume in volumes) 
                {
                    var tank = await manager.GetByCode(dal.Dal, new TankPk() { Code = volume.Key }).GetObjectAsync();
                    var op = await ManagerFactory.GetManager<IOperationManager>().GetByCode(dal.Dal, new OperationPk() { Code=compartment.Operation}).GetObjectAsync();
                    var opInfo = MapperFacade.Map<operent, OperationInfo>(op);
					// Operations that handle fermentation capacity are measured against CRMINI_CU
					// instead of the full capacity CAPACI_CU.
					if (opInfo?.HandleFermentationCapacity == true)
                        maxVolume = tank.CRMINI_CU;
                    else
                        maxVolume = tank.CAPACI_CU;

					// Both outcomes are warnings, not errors. The overflow test comes first, so a
					// single tank can never get both messages.
					if (volume.Value > maxVolume)
					    result.AddFailure(new("numCompartiment", compartment.CompartmentNumber, $"La cuve {tank.CODCUV_CU} déborde de {volume.Value - maxVolume} HL", FailureLevel.Warning));
                    else if (volume.Value < 0)
						result.AddFailure(new("numCompartiment", compartment.CompartmentNumber, $"Vous prélevez {volume.Value} HL en trop sur la cuve {tank.CODCUV_CU}", FailureLevel.Warning));
					
				}
			}
        }

		/// <summary>
		/// Checks that enough stock exists for the oenological products added in every compartment.
		/// Quantities are summed across compartments before the comparison.
		/// </summary>
		private async Task CheckOenologicalProductAvailablity(TransferMovementInfo obj, ValidationResult result)
        {
			List<TransferOenologicalProductAddingInfo> products = new List<TransferOenologicalProductAddingInfo>();

			foreach (TransferMovementCisternCompartmentInfo compartment in obj.CisternCompartments)
			{
                if (compartment.OenologicalProductAddings != null)
                    products.AddRange(compartment.OenologicalProductAddings);
			}

            // Groups by product, site, location, third party and batch, and adds up the
            // quantities. For example, 5 units of the same batch in each of two compartments
            // become one line of 10. With 8 available, that line fails even though each
            // compartment alone would pass.
            var groupedProducts = from x in products
                                  group x by new { x.Product, x.Site, x.Location, x.Third, x.Batch } into y
                                  select new
                                  {
                                      Product = y.Key.Product,
                                      Site = y.Key.Site,
                                      Location = y.Key.Location,
                                      Third = y.Key.Third,
                                      Batch = y.Key.Batch,
                                      Quantity = y.Sum(s => s.Quantity)
                                  };

            if (groupedProducts is not null || groupedProducts.Count() > 0)
            {
				foreach (var prod in groupedProducts)
				{
                    StockHelper stockHelper = new StockHelper(dal);
                    StockSearchCriteria criteria = new StockSearchCriteria();
                    criteria.Site = prod.Site;
                    criteria.Location = prod.Location;
                    criteria.Vendor = prod.Third;
                    criteria.Product = prod.Product;
                    criteria.BatchNumber = prod.Batch;

                    // Availability is read at the planned instant, or at the movement instant
                    // when no planned instant is given.
                    var av = await stockHelper.GetAvailableQuantity(criteria, obj.PlannedInstant ?? obj.MovementInstant);
                    // The message shows the available stock next to the cumulative requested
                    // quantity, so the shortfall is visible.
                    if (av.Available < prod.Quantity)
                    {
                        result.AddFailure(new (
                            $"Le produit {prod.Product} ne dispose pas d'un stock suffisant. Stock disponible : {av.Available} / Quantité cumulé souhaitée : {prod.Quantity}"));
                    }
                }
            }
		}

		/// <summary>
		/// For each compartment numbered above zero, requires a positive volume and checks the
		/// movement lines already stored for this movement. It compares their origin and
		/// destination totals with the compartment volume, then validates each product adding.
		/// </summary>
		private async Task<bool> CheckCompartments(TransferMovementInfo obj, ValidationResult result)
        {
            bool isComplete = true;

			await CheckOenologicalProductAvailablity(obj, result);

			foreach (TransferMovementCisternCompartmentInfo compartment in obj.CisternCompartments)
            {
                if (compartment.CompartmentNumber > 0)
                {
                    if (compartment.Volume <= 0)
                        result.AddFailure(new("numCompartiment", compartment.CompartmentNumber, "Vous devez renseigner le volume sur ce compartiment"));
                    else
                    {
                        // Once isComplete is false, it stays false for the rest of the loop and
                        // turns off the volume comparisons further down.
                        if (compartment.Origins.Count == 0 || compartment.Destinations.Count == 0)
                            isComplete = false;

                        double volumeOriginTank = 0;
                        double volumeDestinationTank = 0;

                        var manager = ManagerFactory.GetManager<IMovementLineManager>();
                        FindOptions findOptions = new FindOptions();
                        findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, obj.MovementNumber));
                        // Stored operation numbers are two-digit strings, so compartment 3 is
                        // matched as "03". Only origin lines whose origin type is "K" are selected
                        // here.
                        findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMOPE_MO, compartment.CompartmentNumber.ToString("D2")));
                        findOptions.AddCriterion(Criteria.Equals(MvtligFields.TYPORI_ML, "K"));
                        findOptions.AddToOrderBy(MvtligFields.NUMOPE_MO);
                        findOptions.AddToOrderBy(MvtligFields.TYPLIG_ML);
                        findOptions.AddToOrderBy(MvtligFields.NUMLIG_ML);
                        // The lines are aggregated with the origin as the break criterion, which
                        // gives one line per origin group for CheckLineDetails.
                        var criteria = new List<MovementLineBreakCriteria>() { MovementLineBreakCriteria.Origin };
                        var originTanks = await manager.Aggregate(dal.Dal, findOptions, criteria);

                        findOptions = new FindOptions();
                        findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, obj.MovementNumber));
                        findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMOPE_MO, compartment.CompartmentNumber.ToString("D2")));
                        // The same query again, this time selecting lines whose destination type
                        // is "K" and grouping them by destination.
                        findOptions.AddCriterion(Criteria.Equals(MvtligFields.TYPDES_ML, "K"));
                        findOptions.AddToOrderBy(MvtligFields.NUMOPE_MO);
                        findOptions.AddToOrderBy(MvtligFields.TYPLIG_ML);
                        findOptions.AddToOrderBy(MvtligFields.NUMLIG_ML);
                        criteria = new List<MovementLineBreakCriteria>() { MovementLineBreakCriteria.Destination };
                        var destinationTanks = await manager.Aggregate(dal.Dal, findOptions, criteria);

                        WineTankInformationsProvider provider = new WineTankInformationsProvider(dal);

                        // A new transfer with no stored origin lines uses the compartment volume
                        // as its origin volume. Otherwise each stored line is checked, and its
                        // volume is added to the total.
                        if (previousObject is null && (originTanks is null || originTanks.Count == 0))
                        {
                            volumeOriginTank = (double)compartment.Volume;
                        }
                        else
                        {
                            foreach (var line in originTanks)
                            {
                                if (line is not null)
                                    volumeOriginTank += await CheckLineDetails(obj, line, compartment, "O", result);
                            }
                        }

                        if (previousObject is null && (destinationTanks is null || destinationTanks.Count == 0))
                        {
                            volumeDestinationTank = (double)compartment.Volume;
                        }
                        else
                        {
                            foreach (var line in destinationTanks)
                            {
                                if (line is not null)
                                    volumeDestinationTank += await CheckLineDetails(obj, line, compartment, "D", result);
                            }
                        }


                        if (compartment.Volume > 0)
                        {
                            // The totals are compared with exact floating-point equality. The
                            // message reports the gauged volume, the summed volume and their
                            // difference in HL.
                            if (isComplete && (double)compartment.Volume != volumeOriginTank)
                                result.AddFailure(new("numCompartiment", compartment.CompartmentNumber, $"Volume pigé : {compartment.Volume} HL / Volume origine : {volumeOriginTank} HL / Différence : {(double)compartment.Volume - volumeOriginTank} HL"));
                            if (isComplete && (double)compartment.Volume != volumeDestinationTank)
                                result.AddFailure(new("numCompartiment", compartment.CompartmentNumber, $"Volume pigé : {compartment.Volume} HL / Volume destination : {volumeDestinationTank} HL / Différence : {(double)compartment.Volume - volumeDestinationTank} HL"));
                        }
                    }

                    // Each product adding gets its own validator instance, but every one of them
                    // writes into the shared result.
                    if (compartment?.OenologicalProductAddings != null)
                    {
                        foreach (var item in compartment?.OenologicalProductAddings)
                        {
                            TransferOenologicalProductAddingInfoValidator validator = new(dal.Dal);
                            await validator.Validate(item, result);
                        }
                    }
                }
            }

            return isComplete;
        }

        /// <summary>
        /// Checks one aggregated movement line on the side given by type: "O" for origin, "D" for
        /// destination. It returns that side's volume, or 0 for any other type. The failures it
        /// adds go into the shared result.
        /// </summary>
        private async Task<double> CheckLineDetails(TransferMovementInfo movement, mvtlig lineDetails, TransferMovementCisternCompartmentInfo compartment, string type, ValidationResult result)
        {
            string localResult = "";
            int recupCount = 0;

            string tank;
            string product;
            double volume;

            if (type == "O")
            {
                tank = lineDetails.CODORI_ML;
                product = lineDetails.PROORI_ML;
                volume = lineDetails.VOLORI_ML;
            }
            else if (type == "D")
            {
                tank = lineDetails.CODDES_ML;
                product = lineDetails.PRODES_ML;
                volume = lineDetails.VOLDES_ML;
            }
            else
            {
                return 0;
            }

            // recupCount counts the fields that are present: tank, product and, only when one of
            // those two is there, volume. A line with none of them counts 0 and raises no
            // incompleteness failure. Anything between 1 and 2 is reported. For example, a line
            // with a tank, no product and a volume of 5 counts 2, and the message ends with "Le
            // produit ".
            if (string.IsNullOrEmpty(tank))
            {
                localResult += "La cuve ";
            }
            else
            {
                recupCount++;
            }

            if (string.IsNullOrEmpty(product))
            {
                localResult += "Le produit ";
            }
            else
            {
                recupCount++;
            }

            if (recupCount > 0)
            {
                if (volume <= 0)
                {
                    localResult += "Le volume ";
                }
                else
                {
                    recupCount++;
                }
            }

            if (recupCount > 0 && recupCount != 3)
            {
                result.AddFailure(new("Origine N°incomplète, il manque " + localResult));
            }

            // The last argument true is passed as otherOperation to the usability check in
            // TankIsReserved.
            if (await TankIsReserved(tank, product, true))
                result.AddFailure(new("La cuve " + tank + " est réservée"));

            WineTankStageHelper helper = new WineTankStageHelper(dal);
            OperationDefinition od = new OperationDefinition();
            od.Operation = compartment.Operation;
            // The stage authorization is evaluated for the tank's direction in the transfer, at
            // the movement instant and for the compartment's operation.
            od.Direction = type == "O" ? OriginDestination.Origin : OriginDestination.Destination;
            od.Instant = movement.MovementInstant;
            od.Product = product;
            od.WineTank = tank;

            if (!await helper.IsAuthorized(od))
            {
                result.AddFailure(new("La cuve " + tank + " n'est pas utilisable"));
            }

            MixingHelper mixHelper = new MixingHelper(dal);
            if (await mixHelper.IsInMixing(tank))
                result.AddFailure(new("La cuve " + tank + " est utilisée dans un lot de mixtion"));

            SpecificationsHelper specificationsHelper = new SpecificationsHelper(dal);
            IProductManager productManager = ManagerFactory.GetManager<IProductManager>();
            // The product record is loaded and mapped to ProductInfo, so the specification rules
            // can say whether the compartment's operation is allowed for it.
            ProductInfo p = MapperFacade.Map<produit, ProductInfo>(await productManager.GetByCode(dal.Dal, new ProductPk() { Code = product }).GetObjectAsync())!;
            if (!await specificationsHelper.IsOperationAuthorized(p, compartment.Operation))
            {
                result.AddFailure(new("L'opération " + compartment.Operation + " n'est pas autorisée pour le produit " + product));
            }

            // The returned volume is added to the caller's origin or destination total, whatever
            // failures were added above.
            return volume;
        }

        /// <summary>
        /// Reports a tank as reserved only when it is not usable for the product and the status
        /// provider also flags it as reserved. If the tank is usable, the reservation is never
        /// looked up.
        /// </summary>
        private async Task<bool> TankIsReserved(string tank, string product, bool otherOperation)
        {
            bool result = false;
            WineTankStatusProvider wineTankStatusProvider = new WineTankStatusProvider(dal);
            bool isNotAvailable = !(await wineTankStatusProvider.IsUsable(tank, product, otherOperation));

            if (isNotAvailable)
            {
                isNotAvailable = await wineTankStatusProvider.IsReserved(tank, product);
            }

            if (isNotAvailable)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Runs only when the PAR_CTLVOY parameter value is at least 1 and the transfer carries a
        /// positive trip number. It fails for every other movement that has the same cistern, the
        /// same day and the same trip number.
        /// </summary>
        private async Task CheckTransferUnicity(TransferMovementInfo obj, ValidationResult result)
        {
            paramcat? param = await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "PAR_CTLVOY", "01");
            if (param is not null && param.VAMONE_PC >= 1 && obj.LapNumber > 0)
            {
                FindOptions opts = new();
                opts.AddCriterion(Criteria.Equals(MvtentFields.CODCIT_CI, obj.Cistern));
                // The movement instant is turned into a date string, so any movement on the same
                // calendar day matches, whatever its time.
                opts.AddCriterion(Criteria.Equals(MvtentFields.DATMVT_MV, ((DateTime?)obj.MovementInstant).ToDateString()));
                // The transfer's own movement number is excluded, so re-validating a saved
                // transfer does not count it against itself.
                opts.AddCriterion(Criteria.Different(MvtentFields.NUMMVT_MV, obj.MovementNumber));
                var manager = ManagerFactory.GetManager<IMovementManager>();
                var list = await manager.GetAllAsync(dal.Dal, opts);

                foreach (mvtent movement in list)
                {
                    // A stored trip number that is empty or not numeric matches no trip.
                    if (int.TryParse(movement.NOTOUR_PL, out int lap) && lap == obj.LapNumber)
                    {
                        result.AddFailure(new("Le voyage " + movement.NOTOUR_PL + " a déjà été affecté à la citerne, pour le document " + movement.NUMMVT_MV));
                    }
                }
            }
        }

        /// <summary>
        /// When the PAR_TRASIT parameter value is at least 1, looks up the site pair in the
        /// PAR_TRASIT translation rows and refuses cistern transfers according to the row's
        /// CORR01_IT code. If no row exists for the pair, nothing is reported.
        /// </summary>
        private async Task CheckIfTransferIsAutorised(TransferMovementInfo obj, ValidationResult result)
        {
            paramcat? par = (await ManagerFactory.GetManager<IParamcatManager>().GetParam(dal.Dal, "PAR_TRASIT", "01"));
            if (par is not null && par.VAMONE_PC >= 1)
            {
                FindOptions opt = new();
                opt.AddCriterion(Criteria.Equals(InterfFields.CODINT_IT, "PAR_TRASIT"));
                // The site pair is matched in either order, so a single row covers transfers in
                // both directions.
                opt.AddCriterion(Criteria.Or(Criteria.And(Criteria.Equals(InterfFields.CODE01_IT, obj.ExpeditionSite), Criteria.Equals(InterfFields.CODE02_IT, obj.Site)),
                                        Criteria.And(Criteria.Equals(InterfFields.CODE01_IT, obj.Site), Criteria.Equals(InterfFields.CODE02_IT, obj.ExpeditionSite))));
                var manager = ManagerFactory.GetManager<ITranslationManager>();
                interf? inter = await manager.GetQuery(dal.Dal, opt).FirstOrDefaultAsync();
                if (inter is not null)
                {
                    // Code "2" allows the transfer. Code "3" refuses it and suggests a
                    // tank-to-tank transfer. Any other code refuses it without a suggestion.
                    switch (inter.CORR01_IT)
                    {
                        case "2":
                            break;
                        case "3":
                            result.AddFailure(new("", obj.ExpeditionSite + " / " + obj.Site, "Le transfert par citerne n'est pas autorisé entre ces sites. Utilisez l'option de transfert de cuve à cuve"));
                            break;
                        default:
                            result.AddFailure(new("", obj.ExpeditionSite + " / " + obj.Site, "Le transfert par citerne n'est pas autorisé entre ces sites"));
                            break;
                    }
                }
            }
        }
    }
}
