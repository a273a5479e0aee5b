/*
 * Keeps inventory headers and their detail lines in step, enforces site rights and stops a tank
 * from being counted in two open inventories at once. Reads are limited to the user's permitted
 * sites, and when GetDetails is set each header gets its lines from one batched query. On creation
 * the tank check runs first, then a number and label are assigned, and the lines are written after
 * the header is saved. Updates delete and recreate the lines, then publish a notification when a
 * mediator exists.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Manager.Parameter;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Base;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Entities.Site;
using Id.Cuverie.Info.Business.Inventory.Mediatr.Notifications;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Inventory;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Id.Common.Mapping;

namespace Id.Cuverie.Info.Business.Inventory;

public class InventoryHeaderWorker: BasicCuverieDataWorker<InventoryHeaderInfo, invcuve>
{
    private Id.Common.Mediator.IMediator mediator;
    
    /// <summary>
    /// The mediator is optional; without it, updates still succeed but publish no notification.
    /// </summary>
    public InventoryHeaderWorker(IDalCuverie dal, Id.Common.Mediator.IMediator? mediator = null) : base(dal)
    {
        this.mediator = mediator;
    }


    /// <summary>
    /// When true, CompleteObjects attaches the stored detail lines to each loaded header; otherwise
    /// no detail query is made.
    /// </summary>
    public bool GetDetails { get; set; }

    protected override Id.Common.Validation.IAsyncValidator<InventoryHeaderInfo>? GetValidator(UpdateContext updateContext)
    {
        return new InventoryHeaderInfoValidator(dal as IDalCuverie);
    }

    protected override async Task<IList<invcuve>?> DoGetAll(IManager<invcuve, uint> manager, FindOptions options, CancellationToken cancellationToken = default)
    {
        // Adds a filter on the header's site field before querying, so lists hold only inventories
        // of sites the user may see.
        await new SiteRightsEvaluator(dal as IDalCuverie).AddSitesFilter(options, InvcuveFields.CODSIT_SE);
        return await base.DoGetAll(manager, options, cancellationToken);
    }

    protected override async Task CheckDataAccess(InventoryHeaderInfo data, CancellationToken cancellationToken = default)
    {
        // Rejects a single inventory whose site is not authorized, before the base checks run.
        await new SiteRightsEvaluator(dal as IDalCuverie).CheckSiteAuthorized(data.Site);
        await base.CheckDataAccess(data, cancellationToken);
    }
    
    protected override Id.Common.Validation.IAsyncValidator<InventoryHeaderInfo>? GetDeletionValidator()
    {
        // Deletion is refused with the site message when the inventory's site is not authorized.
        return new FuncAsyncValidator<InventoryHeaderInfo>(async (obj, result) =>
        {
            await Id.Common.Validation.Validation.CheckAsync(result, 
                new SiteAuthorizedCondition(dal as IDalCuverie), 
                () => obj.Site, 
                "Le site est interdit");

        });
    }

    protected override async Task AfterDeletion(InventoryHeaderInfo previousObject, CancellationToken cancellationToken = default)
    {
        // Detail lines are removed by inventory number once the header is deleted.
        await DeleteDetails(previousObject);
    }
    
    protected override async Task BeforeCreation(InventoryHeaderInfo newObject, CancellationToken cancellationToken = default)
    {
        // A true result means the tanks already sit in open inventories of the same type;
        // conflicts with another type throw inside the check itself.
        bool used = await CheckIfTankAlreadyUsed(newObject);
        if (used)
        {
            throw new DataValidationException(
                "Des cuves sont déjà utilisées dans des inventaires en cours de même type.");
        }

        // Number and label are set only when lines were supplied; an inventory without lines is
        // later rejected by CreateDetails.
        if (newObject.InventoryDetails?.Count() > 0)
        {
            ICounterHandler counterHandler = ManagerFactory.GetManager<IParamcatManager>().GetCounterHandler();
            var paramHandler = ParametersHandler.GetInstance(dal.Tenant);
            // Takes the next number from counter "J" for the year in the tenant parameters; it
            // must exist before the lines are written, since each line carries it.
            newObject.InventoryNumber = await counterHandler.GetNextNuminv(dal.Dal,
                "J",
                await paramHandler.GetYear());

            string? tank = newObject.InventoryDetails?.FirstOrDefault()?.Tank;
            // The label names only the first line's tank, e.g. first tank C12 gives "Inv. cuve :
            // C12".
            newObject.Label = $"Inv. cuve : {tank}";
        }

    }


    protected override async Task AfterCreation(InventoryHeaderInfo newObject, invcuve raw, InventoryHeaderInfo providedObject,
        CancellationToken cancellationToken = default)
    {
        // Lines come from the caller's object and are created under the number assigned in
        // BeforeCreation.
        newObject.InventoryDetails = providedObject.InventoryDetails;
        await CreateDetails(newObject);
    }

    protected override async Task BeforeValidation(InventoryHeaderInfo newObject, UpdateContext updateContext,
        InventoryHeaderInfo providedObject, CancellationToken cancellationToken = default)
    {
        // Copies the caller's lines only when the working object has none, so validation sees them
        // without overwriting lines already present.
        if ((newObject.InventoryDetails == null ||
            newObject.InventoryDetails?.Count() == 0) && providedObject.InventoryDetails?.Count() > 0)
        {
            newObject.InventoryDetails = providedObject.InventoryDetails;
        }
    }

    protected override async Task BeforeUpdate(InventoryHeaderInfo providedObject, UpdateContext updateContext,
        CancellationToken cancellationToken = default)
    {
        // Only exceptions from the check act here; its returned flag is not used, so matches that
        // belong solely to this inventory pass.
        await CheckIfTankAlreadyUsed(providedObject);
    }

    protected override async Task AfterUpdate(InventoryHeaderInfo newObject, invcuve newData,
        UpdateContext updateContext, InventoryHeaderInfo providedObject, CancellationToken cancellationToken = default)
    {
        // Lines are replaced as a whole and renumbered from 001; when no lines are sent, stored
        // lines stay untouched.
        if (newObject.InventoryDetails != null && newObject.InventoryDetails?.Count() > 0)
        {
            await DeleteDetails(newObject);
            await CreateDetails(newObject);
        }
        
        if (mediator != null)
        {
            await mediator.Publish(new InventoryUpdatedNotification(newObject));
        }
    }

    private async Task CreateDetails(InventoryHeaderInfo inventoryHeaderInfo)
    {
        
        if (inventoryHeaderInfo.InventoryDetails == null || inventoryHeaderInfo.InventoryDetails?.Count() == 0)
        {
            throw new DataValidationException(new ValidationFailure("detailInventaire", inventoryHeaderInfo.InventoryDetails,"L'inventaire doit contenir au moins une ligne de détail"));
        }
        
        int numeroLigne = 0;
        foreach (InventoryDetailInfo inventoryDetailInfo in inventoryHeaderInfo.InventoryDetails!)
        {
            var detailWorker = new InventoryDetailWorker(dal as IDalCuverie);
            inventoryDetailInfo.InventoryNumber = inventoryHeaderInfo.InventoryNumber;
            numeroLigne+=1;
            // Numbers are three-digit, zero-padded and follow list order: the third line becomes
            // "003".
            inventoryDetailInfo.LineNumber = numeroLigne.ToString("000");
            await detailWorker.Create(inventoryDetailInfo);
        }
    }
    
    /// <summary>
    /// Finds unvalidated lines that use any of the given tanks, then inspects their headers. It
    /// throws when a match belongs to another type, or, once this inventory has a number, to
    /// another inventory; otherwise it returns true if any match exists. With no lines it returns
    /// false.
    /// </summary>
    private async Task<bool> CheckIfTankAlreadyUsed(InventoryHeaderInfo inventory)
    {
        bool result = false;
        var findOption = new FindOptions();
        
        //On va chercher dans les détails des inventaires de ce site si une des cuves est déjà utilisée dans un inventaire en cours
        findOption = new FindOptions();
        if (inventory.InventoryDetails?.Count > 0)
        {
            findOption.AddCriterion(Criteria.In(InvcuvdFields.CODCUV_CU, inventory.InventoryDetails?.Select(x => x.Tank)));
            // Only lines whose validated flag is false count as belonging to open inventories.
            findOption.AddCriterion(
                Criteria.Equals(InvcuvdFields.VALIDE_ID, MappingTools.BoolToString(false)));

            var detail =
                await ManagerFactory.GetManager<IInventoryDetailManager>().GetAllAsync(dal.Dal, findOption);
            if (detail.Count() > 0)
            {
                findOption = new FindOptions();
                // Loads the headers of the matched lines to compare their types and numbers.
                findOption.AddCriterion(Criteria.In(InvcuveFields.NUMINV_IE, detail.Select(x => x.NUMINV_IE)));
                var headers = await ManagerFactory.GetManager<IInventoryHeaderManager>()
                    .GetAllAsync(dal.Dal, findOption);

                if (headers.Where(x =>
                        EnumHelper.ToEnum<InventoryHeaderInfo.InventoryType>(x.TYPINV_IE) != inventory?.Type).ToList().Count() > 0)
                {
                    throw new DataValidationException(
                        "Des cuves sont déjà utilisées dans des inventaires en cours de type différent.");
                }
                
                // Leaves out this inventory's own header, so an update does not clash with its
                // stored lines; on creation the number is still empty, so this throw is skipped
                // and BeforeCreation decides.
                var headersOthers = headers.Where(x => x.NUMINV_IE != inventory.InventoryNumber).ToList();

                if (!string.IsNullOrEmpty(inventory.InventoryNumber) && headersOthers.Count() > 0)
                {
                    throw new DataValidationException(
                        "Des cuves sont déjà utilisées dans d'autres inventaires en cours de même type.");
                }

                result = true;
            }

        }
        
        return result;
    }

    protected override async Task CompleteObjects(IList<InventoryHeaderInfo> results,
        CancellationToken cancellationToken = default)
    {
        if (!GetDetails)
        {
            return;
        }
        
        var findOptionsDetail = new FindOptions();
        var nums = results.Select(x => x.InventoryNumber).ToList();
        if (nums.Count > 0)
        {
            var detailWorker = new InventoryDetailWorker(dal as IDalCuverie);
            // One query fetches the lines for all loaded headers; they are then grouped in memory
            // by inventory number.
            findOptionsDetail.AddCriterion(Criteria.In(InvcuvdFields.NUMINV_IE, nums));
            IList<InventoryDetailInfo>? details = await detailWorker.GetAll(findOptionsDetail);

            // When no line exists for any header, headers keep their current details; otherwise
            // each gets a new list, possibly empty.
            if (details != null && details.Count() > 0)
            {
                foreach (InventoryHeaderInfo header in results)
                {
                    header.InventoryDetails =
                        new List<InventoryDetailInfo>(details.Where(x => x.InventoryNumber == header.InventoryNumber));
                }
            }
        }
    }

    private async Task DeleteDetails(InventoryHeaderInfo inventoryHeaderInfo)
    {
        var manager = ManagerFactory.GetManager<IInventoryDetailManager>();
        var criteria = new FindOptions();
        criteria.AddCriterion(Criteria.Equals(InvcuvdFields.NUMINV_IE, inventoryHeaderInfo.InventoryNumber));
        // Flushes right away, before AfterUpdate recreates the lines under the same number.
        await manager.DeleteAllAsync(dal.Dal, criteria, FlushMode.Flush);
    }

}
