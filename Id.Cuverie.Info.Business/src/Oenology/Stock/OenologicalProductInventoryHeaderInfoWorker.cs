/*
 * Keeps oenological product inventory headers and their detail lines in step, on top of the
 * generic create/update/delete and read flow of the base worker. The header row is written by the
 * base class, and the hooks here handle the detail lines: they are created after the header,
 * replaced on update, and removed after deletion. Before a new header is stored, earlier
 * unvalidated manual inventories that share its sites and locations are purged. When reading,
 * ActiveProducts filters headers through their lines' products, and WithDetails makes
 * CompleteObjects attach the lines. Both are mutable instance state, so they carry over between
 * calls on the same worker.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct;
using Id.Cuverie.Data.Entities.Manager.OenologicalProduct.Stock;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.OenologicalProduct;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using Id.Cuverie.Info.Business.Security;
using BriroDor.Base;
using Id.Service.Base;

namespace Id.Cuverie.Info.Business.Oenology.Stock
{
    public class OenologicalProductInventoryHeaderInfoWorker : BasicCuverieDataWorker<OenologicalProductInventoryHeaderInfo, invstkpe>
    {

        /// <summary>
        /// When true, CompleteObjects loads and attaches detail lines to every header it receives.
        /// BeforeValidation also sets it to true for a patch, and it stays true afterwards.
        /// </summary>
        public bool WithDetails { get; set; }

        /// <summary>
        /// Null means no product filter. True or false keeps only headers with at least one line
        /// whose product lot has that LOTACT_PO flag. The same value is passed on to the detail
        /// worker when lines are loaded.
        /// </summary>
        public bool? ActiveProducts { get; set; }

        public OenologicalProductInventoryHeaderInfoWorker(IDalCuverie dal) : base(dal)
        {
        }

        #region overrides

        protected override IAsyncValidator<OenologicalProductInventoryHeaderInfo> GetDeletionValidator()
        {
            return new FuncAsyncValidator<OenologicalProductInventoryHeaderInfo>(
                async (obj, result) =>
                {
                    var context = new ConstraintConditionContext<OenologicalProductInventoryHeaderInfo>
                    {
                        Result = result,
                        TestedObject = obj,
                        BaseMessage = "L'entête d'inventaire est utilisé dans {0}",
                        ColumnName = nameof(invstkpe.NUMENR_XX)
                    };
                });
        }
        
        protected override IAsyncValidator<OenologicalProductInventoryHeaderInfo> GetValidator(
            UpdateContext updateContext)
        {
            // A null update context passes a null previous object to the validator.
            return new OenologicalProductInventoryHeaderInfoValidator(dal.Dal, updateContext?.PreviousObject);
        }
        
        protected override async Task BeforeValidation(OenologicalProductInventoryHeaderInfo newObject, UpdateContext updateContext,
            OenologicalProductInventoryHeaderInfo providedObject, CancellationToken cancellationToken = new())
        {
            // When the mapped object has no detail lines, it takes them from the provided object,
            // so validation still sees the lines that were sent; a patch (no provided object)
            // takes the stored lines.
            if (providedObject == null)
            {
                // Turns on detail loading so that the following CompleteObjects call fills the
                // lines of newObject from storage.
                WithDetails = true;
                await CompleteObjects([newObject], cancellationToken);
            }
            else if (newObject.InventoryDetails is not { Count: not 0 } && providedObject.InventoryDetails is { Count: >0 } )
            {
                newObject.InventoryDetails = providedObject.InventoryDetails;
            }
        }

        protected override async Task AfterDeletion(OenologicalProductInventoryHeaderInfo previousObject,
            CancellationToken cancellationToken = new())
        {
            // Runs after the header is gone and removes every detail row carrying its inventory
            // number.
            await DeleteDetails(previousObject);
        }

        protected override async Task BeforeCreation(OenologicalProductInventoryHeaderInfo newObject, CancellationToken cancellationToken = default)
        {
            // The purge runs before a number is drawn below. Its "different number" exclusion
            // therefore compares against whatever InventoryNumber the incoming object holds at
            // that moment.
            await DeleteSimilarUnvalidatedInventories(newObject);
            
            // Without lines, no number, creator or creation instant is set here, and CreateDetails
            // in AfterCreation then throws.
            if (newObject.InventoryDetails is { Count: > 0 })
            {
                var manager = ManagerFactory.GetManager<IParamcatManager>();
                var counterHandler = manager.GetCounterHandler();
                var paramHandler = ParametersHandler.GetInstance(dal.Tenant);

                // The next number comes from the counter handler with the "P" key and the current
                // parameter year. It must be set before the header is stored, because
                // CreateDetails copies it onto every line.
                newObject.InventoryNumber = await counterHandler.GetNextNuminv(dal.Dal, "P", await paramHandler.GetYear());
                var ctx = UserHelper.CreateUserContext();
                newObject.Creator = ctx.User;
                newObject.CreationInstant = DateTime.Now;
            }
        }

        protected override async Task AfterCreation(OenologicalProductInventoryHeaderInfo newObject, invstkpe raw, OenologicalProductInventoryHeaderInfo providedObject,
            CancellationToken cancellationToken = new())
        {
            // The stored object takes the lines from the provided object before they are written.
            // This means providedObject must not be null on creation.
            newObject.InventoryDetails = providedObject.InventoryDetails;
            await CreateDetails(newObject);
        }

        protected override async Task AfterUpdate(OenologicalProductInventoryHeaderInfo newObject,invstkpe newData,
            UpdateContext updateContext,
            OenologicalProductInventoryHeaderInfo providedObject, CancellationToken cancellationToken = default)
        {
            // Lines are replaced as a whole: all stored rows for the number are deleted and the
            // sent ones recreated. A null or empty list leaves the stored lines untouched.
            if (newObject.InventoryDetails is { Count: > 0 })
            {
                await DeleteDetails(newObject);
                await CreateDetails(newObject);
            }
        }
        
        #endregion

        protected override async Task<IList<invstkpe>> DoGetAll(IManager<invstkpe, uint> manager, FindOptions options,
            CancellationToken cancellationToken = new CancellationToken())
        {
            var query = manager.GetQuery(dal.Dal, options);
            // The product filter joins header to detail on NUMINV_PE, then detail to product on
            // the product, lot and CODTIE_TI triple. The product side keeps only lots whose
            // LOTACT_PO matches the flag.
            if (ActiveProducts != null)
            {
                var productQuery = ManagerFactory.GetManager<IOenologicalProductManager>().GetQuery(dal.Dal)
                    .Where( p => p.LOTACT_PO == MappingTools.BoolToString(ActiveProducts.Value));
                var detailManager = ManagerFactory.GetManager<IOenologicalProductInventoryManager>();
                query = query.Join(detailManager.GetQuery(dal.Dal), 
                    h => h.NUMINV_PE, d => d.NUMINV_PE, (h, d) => new {Header=h, Detail = d} )
                    .Join(productQuery, 
                        i => new { Product = i.Detail.CODPRO_PR, Lot = i.Detail.NUMLOT_PO, Location = i.Detail.CODTIE_TI},
                        p => new { Product = p.CODPRO_PR, Lot = p.NUMLOT_PO, Location = p.CODTIE_TI }, 
                        (h, p) => h.Header);
            }

            // Distinct collapses repeated headers produced by the join. For example, a header with
            // three matching lines yields three joined rows but one result.
            return await query.ReadOnly().Distinct().ToListAsync(cancellationToken).ConfigureAwait(false);
        }

        protected override async Task CompleteObjects(IList<OenologicalProductInventoryHeaderInfo> results,
            CancellationToken cancellationToken = new CancellationToken())
        {
            // Does nothing unless WithDetails is set, and skips the query on an empty list.
            if (WithDetails && results.Count > 0)
            {
                var findOptions = new FindOptions();
                var headerIds = results.Select(x => x.InventoryNumber).ToList();
                var detailWorker = new OenologicalProductInventoryDetailInfoWorker(dal as IDalCuverie);
                detailWorker.ActiveProducts = this.ActiveProducts;
                // A single IN query fetches the lines of all requested headers at once. The detail
                // worker also applies the ActiveProducts filter to those lines.
                findOptions.AddCriterion(
                    Criteria.In(InvstkpoFields.NUMINV_PE, headerIds));
                IList<OenologicalProductInventoryDetailInfo> details;
                // If no line comes back at all, every header keeps its previous InventoryDetails
                // value.
                if ((details = await detailWorker.GetAll(findOptions)) != null && details.Count > 0)
                {
                    foreach (var header in results)
                    {
                        // Lines are grouped by InventoryNumber. When other headers did get lines,
                        // a header with no match receives an empty list. For example, headers 5
                        // and 7 with lines only for 5 give 7 an empty list.
                        header.InventoryDetails =
                            details.Where(x => x.InventoryNumber == header.InventoryNumber).ToList();
                    }
                }
            }
        }

        #region Private


        private async Task DeleteDetails(OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeaderInfo,
            CancellationToken cancellationToken = new CancellationToken())
        {
            var detailManager = ManagerFactory.GetManager<IOenologicalProductInventoryManager>();
            FindOptions findOptions = new FindOptions();
            findOptions.AddCriterion(Criteria.Equals(InvstkpoFields.NUMINV_PE,
                oenologicalProductInventoryHeaderInfo.InventoryNumber));
            // Removes every detail row with this inventory number in a single call.
            await detailManager.DeleteAllAsync(dal.Dal, findOptions);
        }

        private async Task CreateDetails(OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeaderInfo,
            CancellationToken cancellationToken = new CancellationToken())
        {
            // An inventory must have at least one line. A null or empty list fails with a
            // validation error on "detailInventaire".
            if (oenologicalProductInventoryHeaderInfo.InventoryDetails == null 
                || oenologicalProductInventoryHeaderInfo.InventoryDetails?.Count == 0)
            {
                throw new DataValidationException(
                    new ValidationFailure("detailInventaire", oenologicalProductInventoryHeaderInfo.InventoryDetails,
                        "L'inventaire doit contenir au moins une ligne de détail"));
            }

            foreach (var oenologicalProductInventoryDetailInfo in oenologicalProductInventoryHeaderInfo
                .InventoryDetails)
            {
                var detailWorker = new OenologicalProductInventoryDetailInfoWorker(dal as IDalCuverie);
                // Each line is stamped from the header before creation. Number, inventory date,
                // input date and user are all copied from the header, whatever values the line
                // carried.
                oenologicalProductInventoryDetailInfo.InventoryNumber = oenologicalProductInventoryHeaderInfo.InventoryNumber;
                oenologicalProductInventoryDetailInfo.InventoryDate =
                    oenologicalProductInventoryHeaderInfo.InventoryInstant;
                oenologicalProductInventoryDetailInfo.InputDate = oenologicalProductInventoryHeaderInfo.CreationInstant;
                oenologicalProductInventoryDetailInfo.User = oenologicalProductInventoryHeaderInfo.Operator;
                await detailWorker.Create(oenologicalProductInventoryDetailInfo);
            }
        }

        /// <summary>
        /// Delete all inventories with TypeInventory = 0 (Products) and ValidationInstant == null and with the same sites/locations
        /// </summary>
        private async Task DeleteSimilarUnvalidatedInventories(
            OenologicalProductInventoryHeaderInfo oenologicalProductInventoryHeaderInfo)
        {
            // Only runs when the new inventory has lines, because the search is driven by their
            // sites and locations.
            if (oenologicalProductInventoryHeaderInfo.InventoryDetails is { Count: >0 })
            {
                FindOptions detailFindOptions = new FindOptions();
                // Sites and locations are two independent IN criteria, not matched pairs. For
                // example, lines at (S1,L1) and (S2,L2) also match a stored line at (S1,L2).
                detailFindOptions.AddCriterion(Criteria.In(InvstkpoFields.CODSIT_SE,
                    oenologicalProductInventoryHeaderInfo.InventoryDetails.Select(x => x.Site)));
                detailFindOptions.AddCriterion(Criteria.In(InvstkpoFields.CODLIE_LI,
                    oenologicalProductInventoryHeaderInfo.InventoryDetails.Select(x => x.Location)));
                // not validated
                detailFindOptions.AddCriterion(
                    Criteria.Equals(InvstkpoFields.VALIDE_IV, MappingTools.BoolToString(false)));
                detailFindOptions.AddCriterion(Criteria.Different(InvstkpoFields.NUMINV_PE,
                    oenologicalProductInventoryHeaderInfo.InventoryNumber));

                var detailManager = ManagerFactory.GetManager<IOenologicalProductInventoryManager>();
                var details = await detailManager.GetAllAsync(dal.Dal, detailFindOptions);

                // se si occupano dello stesso impianto
                if (details is { Count: > 0 })
                {
                    FindOptions headerFindOptions = new FindOptions();
                    headerFindOptions.AddCriterion(
                        Criteria.In(InvstkpeFields.NUMINV_PE, details.Select(x => x.NUMINV_PE)));
                    // The header type is compared with the description text of the Manual enum
                    // value.
                    headerFindOptions.AddCriterion(Criteria.Equals(InvstkpeFields.TYPINV_PE, EnumHelper.Description(OenologicalProductInventoryHeaderInfo.InventoryType.Manual)));
                    IManager<invstkpe, uint> headerManager = ManagerFactory.GetManager<IOenologicalProductInventoryHeaderManager>();
                    
                    var headers = await headerManager.GetAllAsync(dal.Dal, headerFindOptions);
                        
                    if (headers.Count > 0)
                    {
                        // Detail rows are deleted before their headers, so no line is left
                        // pointing to a removed header.
                        detailFindOptions = new FindOptions();
                        detailFindOptions.AddCriterion(Criteria.In(InvstkpoFields.NUMINV_PE, headers.Select(x => x.NUMINV_PE)));
                        await detailManager.DeleteAllAsync(dal.Dal, detailFindOptions);
                            
                        headerFindOptions = new FindOptions();
                        headerFindOptions.AddCriterion(
                            Criteria.In(InvstkpeFields.NUMINV_PE, headers.Select(x => x.NUMINV_PE)));
                        await headerManager.DeleteAllAsync(dal.Dal, headerFindOptions);
                    }
                }
            }
        }

        #endregion
    }
}
