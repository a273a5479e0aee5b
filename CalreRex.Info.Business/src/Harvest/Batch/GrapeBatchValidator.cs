/*
 * Validates a grape batch before it is created or modified, collecting failures and warnings in
 * one shared ValidationResult instead of stopping at the first error. The only exception is a
 * modification blocked by the batch's marc, which ends validation at once. A non-null previousObj
 * marks an update and a null one marks a creation, and this decides which checks run. The center
 * record is read once near the start, and its flags turn several later checks on or off. Helper
 * validators, such as the claim, dock line, mixing, weighing and palette checks, return or fill
 * results that are merged into the same list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Manager.Parameters;
using CalreRex.Data.Entities.Manager.Products;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Expedition;
using CalreRex.Info.Business.Harvest.Marc;
using CalreRex.Info.Business.HarvestFollowUp.Dock;
using CalreRex.Info.Business.HarvestFollowUp.Dock.Validator;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Products;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Data.Entities;
using Id.Common.Condition;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;

namespace CalreRex.Info.Business.Harvest.Batch
{
   /// <summary>
   /// Batch validator built for one save: the data access context and the prior state are fixed in
   /// the constructor and read by every check.
   /// </summary>
   internal class GrapeBatchValidator : AbstractAsyncValidator<GrapeBatchInfo>
   {
      private readonly IDalApports dal;
      /// <summary>
      /// Only whether this is null is read here, as the creation/update switch; its field values
      /// are never compared with the new object.
      /// </summary>
      private readonly GrapeBatchInfo            previousObj;

      public GrapeBatchValidator( IDalApports dal,GrapeBatchInfo previousObj )
      {
         this.dal = dal;
         this.previousObj = previousObj;
      }

      /// <summary>
      /// Runs the checks in a fixed order and keeps adding failures, so the caller gets every
      /// problem found in one pass rather than one message per attempt.
      /// </summary>
      protected override async Task DoValidation( GrapeBatchInfo obj, ValidationResult result, CancellationToken cancellationToken = default )
      {
         var manager = ManagerFactory.GetManager<IGrapesBatchManager>();

         if ( previousObj != null )
         {
            // Returning here skips all later checks, so a blocked modification reports only the
            // marc message.
            if ( !await CheckModificationCanBeDone( obj, result ) ) return;
         }

         // Its flags gate the manual-number rule, the quality-note check and the label warning
         // further down.
         var center = await ManagerFactory.GetManager<ICenterManager>().GetByCode( dal.Dal, new CenterPk { Code = obj.Center } ).GetObjectAsync();

         /* obligatoires*/ Check(result, Conditions.IsRequired<string>(), obj.Year, nameof(obj.Year), "L'année est obligatoire");
         {// You cannot create/modify a batch of previous season campaign year
            IYearManager yearManager = ManagerFactory.GetManager<IYearManager>();
            pannees year = yearManager.GetByCode(dal.Dal, new YearPk { Year = obj.Year});
            // Only a known year flagged as not current fails: for an unknown code, year is null,
            // null == false is false, and no failure is added.
            if (year?.ECOURS_AE == false)
            {
               result.AddFailure(new ValidationFailure(nameof(obj.Year), obj.Year, "Un lot ne peut être créé/modifié que sur l'année en cours"));
            }
         }
         Check(result, Conditions.IsRequired<string>(), obj.Center, nameof(obj.Center), "Le centre est obligatoire");
         // These checks run on creation only: the number is required just for standard batches on
         // centers with the manual-number flag, but the duplicate check runs for every new batch.
         if ( previousObj == null )
         {
            if ( obj.BatchType == BatchType.StandardBatch && center.NLOMAN_CN)
               Check(result, Conditions.IsRequired<string>(), obj.Number, nameof(obj.Number), "Le numéro de lot est obligatoire");
            // Fails when a batch with the same year, center and number already exists.
            CheckNot( result, new ExprCondition<GrapeBatchInfo>( x => manager.CheckIfExists( dal.Dal, new GrapeBatchPk { Year = x.Year, Center = x.Center, BatchNumber = x.Number } ) ), obj, nameof(obj.Number), "Le numéro de lot est déjà utilisé" );
         }
         await CheckWeightsAndCapacity(obj, result);         
         Check(result, Conditions.IsRequired<string>(), obj.WeighingMachine, nameof(obj.WeighingMachine), "La bascule est obligatoire" );
         Check(result, Conditions.IsRequired<string>(), obj.Product, nameof(obj.Product), "Le produit est obligatoire" );
         await CheckAsync(result, new DataExistsCondition<pprorec>(dal.Dal), new ProductPk { Code = obj.Product }, nameof(obj.Product), "Le produit n'existe pas" );
         Check(result, Conditions.IsRequired<string>(), obj.GrapeVariety, nameof(obj.GrapeVariety), "Le cépage est obligatoire" );
         await CheckAsync(result, new DataExistsCondition<pcepage>(dal.Dal), new GrapeVarietyPk { Code = obj.GrapeVariety }, nameof(obj.GrapeVariety), "Le cépage n'existe pas" );
         Check(result, Conditions.IsRequired<string>(), obj.Town, nameof(obj.Town), "La commune est obligatoire" );
         await CheckAsync(result, new DataExistsCondition<pcommun>(dal.Dal), new TownPk { Code = obj.Town }, nameof(obj.Town), "La commune n'existe pas" );
         // The quality note is checked for existence only, and only on flagged centers; an empty
         // note is not rejected by a separate required check.
         if ( center.TRVGST_CN )
         {
            await CheckAsync( result, new DataExistsCondition<pntqual>( dal.Dal ), new QualityNotationPk { Code = obj.QualityNotation }, nameof(obj.QualityNotation), "La note qualité n'existe pas" );
         }

         Check(result, Conditions.IsDifferent<DeliveryType>(DeliveryType.NotDefined), obj.DeliveryType, nameof(obj.DeliveryType), "Le type de livraison est obligatoire");
         // The parameter is read with a default of false, so when it is not set, the vintage group
         // is neither required nor checked.
         if ( await ManagerFactory.GetManager<IParameterManager>().ReadBoolParameter(dal.Dal, "PESE_LOT_SAIRGC", false, null) )
         {
            Check(result, Conditions.IsRequired<string>(), obj.VintageGroup, nameof(obj.VintageGroup), "Le regroupement de cru est obligatoire" );
            await CheckAsync(result, new DataExistsCondition<pregcru>(dal.Dal), new VineyardGroupingPk { Code = obj.VintageGroup }, nameof(obj.VintageGroup), "Le regroupement de cru n'existe pas" );
         }
         var claimC = new ClaimHelper(dal);
         claimC.StrictMode = false;
         // The product, town and grape variety combination is checked as a claim in non-strict
         // mode, and its failures are merged with the rest.
         result.Merge( await claimC.CheckProductClaim( obj.Product, obj.Town, obj.GrapeVariety ) );
        

         result.Merge( await new DockLineHelper( dal ).CheckDockLine( obj, 0 ) );

         // Equivalent to "creation, or update with a recipient list supplied": an update that
         // sends a null list leaves the stored recipients unchecked. Example: for a capacity of
         // 12000, recipients of 8000 + 4000 pass, while 8000 + 3000 fail the sum rule.
         if ( ( previousObj != null && obj.Recipients != null ) || previousObj == null )
         {
            if ( ( obj.Recipients?.Count ?? 0 ) == 0 ) result.AddFailure( new ValidationFailure( nameof(obj.Recipients), obj.Recipients, "Les destinataires sont obligatoires" ) );
            // A null list on creation fails like an empty one: an empty list sums to 0 against any
            // positive capacity and a null list has no sum, on top of the required message above.
            if ( obj.Recipients?.Sum( x => x.Quantity ) != obj.Capacity )
               result.AddFailure( new ValidationFailure( nameof(obj.Recipients), obj.Recipients, "La somme des kilos prévus à expédier par destinataire doit être égale à la capacité du lot" ) );
            // When lot/marc reference management is active for the year, at most one recipient is
            // allowed; a null list compares as false and adds nothing here.
            if ( await new ReferenceCalculator( dal, obj.Year ).IsActive() )
            {
               if ( obj.Recipients?.Count > 1 ) result.AddFailure( new ValidationFailure( nameof(obj.Recipients), obj.Recipients, "Il ne peut y avoir qu'un seul destinataire avec la gestion de la référence lot/marc" ) );
            }
            var mixingAuthorizationHelper = new MixingAuthorizationHelper(dal);
            // Checks that mixing is authorized for the batch's recipients and merges the result.
            result.Merge( await mixingAuthorizationHelper.CheckRecipientMixingAuthorized( obj ) );

         }
         // On centers with this flag, a second batch with the same label gives only a warning. The
         // Different criterion on the number keeps the batch being edited from matching itself:
         // batch 12 labelled "A" conflicts with batch 15 labelled "A", but not with its own row.
         if ( center.LOIDUN_CN )
         {
            var findOptions = new FindOptions();
            findOptions.AddCriterion( Criteria.Equals( PbplotsFields.ANNEEV_XX, obj.Year ) );
            findOptions.AddCriterion( Criteria.Equals( PbplotsFields.CODCEN_CN, obj.Center ) );
            findOptions.AddCriterion( Criteria.Equals( PbplotsFields.LIBLOT_LO, obj.Label ) );
            findOptions.AddCriterion( Criteria.Different( PbplotsFields.NUMLOT_LO, obj.Number ) );
            if ( manager.CheckIfExists( dal.Dal, findOptions ) )
               result.AddFailure( new ValidationFailure( nameof(obj.Label), obj.Label, "Il existe déjà au moins un lot différent avec la même identification sur le centre.", FailureLevel.Warning ) );
         }

         await CheckCustomData(obj, result);
         // Weighings are re-tested only for an update that already has delivered kilos; a new or
         // empty batch has no weighing lines to conflict with.
         if (previousObj != null && obj.DeliveredKilos > 0)
         {
            await CheckModifications( obj, result );
         }

         // Runs for creations and updates alike; with no palettes assigned to the batch number,
         // the loop adds nothing.
         await CheckPaletteAssociations( obj, result );
      }

      /// <summary>
      /// The capacity must be positive and at least the delivered kilos. Example: with 5000 kg
      /// delivered, a capacity of 4000 fails the second check.
      /// </summary>
      private async Task CheckWeightsAndCapacity(GrapeBatchInfo obj, ValidationResult result)
      {
         Check(result, Conditions.IsGreaterThan(0m), obj.Capacity, nameof(obj.Capacity), "La capacité du lot est incorrecte");
         Check(result, Conditions.IsGreaterOrEqualTo(obj.DeliveredKilos), obj.Capacity, nameof(obj.Capacity), "La capacité du lot ne peut pas être inférieure à la quantité livrée");
         var modulesManager = await ModulesManager.GetInstance(this.dal.Tenant);
         // The dock-assignment check runs only when the tenant has the module coded "MCU".
         if (modulesManager.HasModule("MCU"))
         {
            DockLinesStatusProvider provider = new DockLinesStatusProvider(dal);
            var status = await provider.GetBatchStatus(GrapeBatchKey.FromInfo(obj));
            // A missing status or usage counts as zero kilos assigned, so it never fails.
            decimal assigned = status?.Usage?.TotalAssignment ?? 0;
            if (assigned > obj.Capacity)
            {
               // Example: capacity 10000 and assigned 10500 gives the message with an overflow of
               // 500 kg.
               result.AddFailure(new ValidationFailure(nameof(obj.Capacity), obj.Capacity, $"La capacité de {obj.Capacity.ToString("0")} kg est incorrecte, il y a {assigned.ToString("0")} kg affectés. Cela provoquerait un dépassement de {(assigned - obj.Capacity).ToString("0")} kg."));
            }
         }
      }

      /// <summary>
      /// Returns false at the first blocking condition on the batch's marc (removals first, then
      /// receipts). The failure carries no property name because it concerns the whole batch.
      /// </summary>
      private async Task<bool> CheckModificationCanBeDone(GrapeBatchInfo obj, ValidationResult result)
      {
         var helper = new ExpeditionHelper(dal);
         if ( await helper.IsMarcTakenOff( obj.Year, obj.Center, obj.MarcNumber ) )
         {
            result.AddFailure(new ValidationFailure( "Ce lot est affecté au marc " + obj.MarcNumber + " qui a subi des enlèvements" ));
            return false;
         }

         var helper2 = new MarcHelper( dal );
         if ( await helper2.HasReceipts( obj.Year, obj.Center, obj.MarcNumber ) )
         {
            result.AddFailure(new ValidationFailure( "Ce lot est affecté au marc " + obj.MarcNumber + ", des acquits sont saisis pour ce marc" ));
            return false;
         }

         return true;
      }

      /// <summary>
      /// Loads the weighing lines for this year, center and batch number and maps them to detail
      /// infos. Each line is then validated against the modified batch, and every sub-result is
      /// merged, so all incompatible lines are reported.
      /// </summary>
      private async Task CheckModifications( GrapeBatchInfo obj, ValidationResult result )
      {
         GrapeBatchCompatibilityTester tester = new GrapeBatchCompatibilityTester(dal, obj);
         var manager = ManagerFactory.GetManager<IWeighingVentilationManager>();
         var filter = new WeighingLineFilter(obj.Year) { Centers = new List<string> { obj.Center }, BatchNumber = obj.Number };
         var query = manager.GetWeighings(dal.Dal, filter);
         IList<WeightLineData> weighings = await query.ReadOnly().ToListAsync();
         var details = MapperFacade.MapList<WeightLineData, WeighingDetailLineInfo>(weighings);
         foreach (var detail in details)
         {
            var subResult = await tester.Validate(detail);
            result.Merge(subResult);
         }
      }

      /// <summary>
      /// Walks the lot custom-data definition up to its MaxCount. Slot i maps to property
      /// CustomData{i+1}, so slot 0 is CustomData1. Inactive slots are skipped, and active
      /// mandatory ones must have a value.
      /// </summary>
      private async Task CheckCustomData(GrapeBatchInfo obj, ValidationResult result)
      {
         ApportsCustomDataHandler handler = new ApportsCustomDataHandler(dal.Dal);
         Id.Base.Info.Model.Base.CustomDataInfo customData = await handler.GetCustomDataDefinition(ApportsCustomDataKind.Lots, true);
         var hinfo = Id.Common.Introspection.IntrospectionHelper.GetIntrospectionHelper(typeof(GrapeBatchInfo));
         for (int i = 0; i < customData.Definition.MaxCount; i++)
         {
            var param = customData.Parameters[i];
            if (!param.ActiveCustomData) continue;
            var propertyName = $"CustomData{i + 1}";
            // The value is read by name through introspection and cast to string, so the
            // CustomDataN properties must be strings.
            var value = (string)hinfo.Get(obj, propertyName);
            if (param.Rules.Mandatory)
            {
               Check(result, Conditions.IsRequired<string>(), value, propertyName, $"La donnée '{param.Labels.Singular}' est obligatoire");
            }
         }
      }

      /// <summary>
      /// Finds the palette assignments for this year, center and batch number and joins them to the
      /// palette records on the palette id. Each palette is checked against a list holding only
      /// this batch, and the validator writes straight into the shared result.
      /// </summary>
      private async Task CheckPaletteAssociations( GrapeBatchInfo obj, ValidationResult result)
      {
         var paletteBatchManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
         var paletteManager = ManagerFactory.GetManager<IPaletteManager>();
         var findOptions = new FindOptions()
                           .Where(Criteria.Equals(PpallotFields.ANNEEV_XX, obj.Year)).And(Criteria.Equals(PpallotFields.CNTPES_XX, obj.Center)).And(Criteria.Equals(PpallotFields.NUMLOT_LO, obj.Number));
         IList<PaletteInfo> palettes = MapperFacade.MapList<pmcupal, PaletteInfo>(
                                                                               await paletteBatchManager.GetQuery(dal.Dal, findOptions)
                                                                                                        .Join(paletteManager.GetQuery(dal.Dal),
                                                                                                              a => a.IDTPAL_MP,
                                                                                                              p => p.IDTPAL_MP,
                                                                                                              (a, p) => p)
                                                                                                        .ReadOnly().ToListAsync());
         var validator = new PaletteBatchesAssociationValidator(dal);
         foreach (PaletteInfo palette in palettes)
         {
            await validator.CheckBatchesCompatibility( palette, new List<GrapeBatchInfo> { obj }, result );
         }
      }
   }
}
