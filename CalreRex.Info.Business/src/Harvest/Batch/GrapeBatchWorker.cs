/*
 * Creates, updates and reads grape batches for a center and year, building on a base data worker
 * whose create and update hooks this class overrides. Before creation, missing batch fields are
 * filled from the center record, its dock lines, the user's parameters and the town's default
 * grouping, and a batch number is then drawn from a counter. After creation or update, the stored
 * recipient rows of the batch are replaced by the provided list, delivery data is recomputed, and
 * a notification is published when a mediator was supplied. Reads can also attach each batch's
 * recipients, loaded in chunks. The deletion validator refuses every deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalreRex.Data.Base;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Counter;
using CalreRex.Info.Business.Parameters;
using CalreRex.Info.Business.Security;
using CalreRex.Info.Model.Base;
using CalreRex.Info.Model.Harvest;
using Id.Service.Base;
using Id.Common;
using Id.Common.Mediator;
using Id.Common.Tools;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using Id.Common.Info.Business.Worker;
using BriroDor.Base;
using Id.Security.Base;
using CalreRex.Info.Business.Harvest.Mediatr;

namespace CalreRex.Info.Business.Harvest.Batch;

/// <summary>
/// GrapeBatchInfo is the business object; pbplots is the stored row type that the base worker
/// passes to the after-create and after-update hooks.
/// </summary>
public class GrapeBatchWorker : BasicApportsDataWorker<GrapeBatchInfo, pbplots>
{
    private readonly IMediator mediator;

    /// <summary>
    /// The mediator is optional; when it is null, create and update still run but publish no
    /// notification.
    /// </summary>
    public GrapeBatchWorker(IDalApports dal, IDalBase dalBase, IMediator mediator = null)
        : base(dal, dalBase)
    {
        OptionName = "PS_BPLOTS";
        ApplicationName = "VITPRE";

        this.mediator = mediator;
    }

    /// <summary>
    /// Fills only the fields left empty or zero, so values supplied by the caller are kept. The
    /// order matters: Town and GrapeVariety are defaulted before the vintage group lookup uses
    /// them, the dock line is copied before the capacity lookup, and the capacity is set before it
    /// seeds the default recipient. Throws when the batch or its center code is null.
    /// </summary>
    private async Task CompleteBeforeCreation(GrapeBatchInfo batch)
    {
        ArgumentNullException.ThrowIfNull(batch);
        ArgumentNullException.ThrowIfNull(batch.Center);

        var centerManager = ManagerFactory.GetManager<ICenterManager>();
        var center = await centerManager.GetByCode(dal.Dal, new CenterPk() { Code = batch.Center }).GetObjectAsync();
        if (string.IsNullOrEmpty(batch.Product))
        {
            batch.Product = center.PLOTDN_CN;
        }

        if (string.IsNullOrEmpty(batch.GrapeVariety))
        {
            batch.GrapeVariety = center.PLOTCE_CN;
        }

        if (string.IsNullOrEmpty(batch.Town))
        {
            batch.Town = center.PLOTCO_CN;
        }

        // NotDefined marks an unset delivery type; the center's stored code is converted to the
        // enum.
        if (batch.DeliveryType == DeliveryType.NotDefined)
        {
            batch.DeliveryType = EnumHelper.ToEnum<DeliveryType>(center.PLOTTL_CN);
        }

        // A travee line with no dock line reuses the same number, for example travee 3 and dock 0
        // give dock 3.
        if (batch.TraveeLineNumber > 0 && batch.DockLineNumber == 0)
        {
            batch.DockLineNumber = batch.TraveeLineNumber;
        }

        if (batch.Capacity == 0)
        {
            batch.Capacity = await GetDefaultCapacity(batch, center);
        }

        if (string.IsNullOrEmpty(batch.WeighingMachine))
        {
            batch.WeighingMachine = await GetDefaultWeighingMachine(batch);
        }

        if (string.IsNullOrEmpty(batch.VintageGroup))
        {
            var townManager = ManagerFactory.GetManager<ITownManager>();
            batch.VintageGroup = await townManager.GetDefaultVineyardGrouping(dal.Dal, batch.Town, batch.GrapeVariety, batch.Year);
        }

        // The default recipient is added only when no recipients were given and the center names
        // one. It receives the whole capacity, for example a capacity of 500 gives one recipient
        // with 500.
        if ((batch.Recipients == null || batch.Recipients.Count == 0) && !string.IsNullOrEmpty(center.PLOTDS_CN))
        {
            batch.Recipients ??= new List<GrapeBatchRecipient>();
            batch.Recipients.Add(new GrapeBatchRecipient()
            {
                Recipient = center.PLOTDS_CN,
                Quantity = batch.Capacity,
            });
        }

        // Numbering runs last, after every other field has its final value.
        await CreateBatchNumber(batch, center);
    }

    /// <summary>
    /// Create the batch number.
    /// </summary>
    private async Task CreateBatchNumber(GrapeBatchInfo batch, pcentre center)
    {
        // On centers with this flag set, waiting batches keep whatever number they were given and
        // draw nothing from the counter; every other case takes the next counter value for the
        // batch type, year and center.
        if (center.NLOMAN_CN)
        {
            if (batch.BatchType == BatchType.WaitingBatch)
            {
                return;
            }
        }

        CounterProvider batchCounter = new(dal.Dal);
        batch.Number = await batchCounter.NextGrapeBatchId(batch.BatchType, batch.Year, batch.Center);
    }

    /// <summary>
    /// Capacity comes from the first match in this order: the travee line's dock record, then the
    /// dock line's record, then the center's own capacity. A line number of 0, or a line with no
    /// stored record, falls through to the next source.
    /// </summary>
    private async Task<decimal> GetDefaultCapacity(GrapeBatchInfo batch, pcentre center)
    {
        var manager = ManagerFactory.GetManager<ICenterDockLineManager>();
        if (batch.TraveeLineNumber > 0)
        {
            IPrimaryKey<plquais> pk = new CenterDockLinePk()
            {
                Center = batch.Center,
                Line = batch.TraveeLineNumber,
            };

            var t = await manager.GetByCode(dal.Dal, pk).GetObjectAsync();
            if (t != null)
            {
                return (decimal)t.CAPACI_LQ;
            }
        }

        if (batch.DockLineNumber > 0)
        {
            IPrimaryKey<plquais> pk = new CenterDockLinePk()
            {
                Center = batch.Center,
                Line = batch.DockLineNumber,
            };

            var t = await manager.GetByCode(dal.Dal, pk).GetObjectAsync();
            if (t != null)
            {
                return (decimal)t.CAPACI_LQ;
            }
        }

        return (decimal)center.PLOTCA_CN;
    }

    /// <summary>
    /// Returns null when the batch has no center.
    /// </summary>
    private async Task<string> GetDefaultWeighingMachine(GrapeBatchInfo batch)
    {
        if (string.IsNullOrEmpty(batch.Center))
        {
            return null;
        }

        string id = LoginValidation.GetCurrentUserCode();
        string result = null;

        // The current user's saved choices are read from the user parameters.
        var parametersHelper = new UserParametersHelper(dal as IDalApports, id);
        var center = await parametersHelper.GetStringParameter("SEL_CENTRE");
        // The saved weighing machine is used only when the user's saved center equals the batch
        // center; string.Equals here is case-sensitive.
        if (string.Equals(center, batch.Center))
        {
            result = await parametersHelper.GetStringParameter("SEL_BASCUL");
        }

        // Otherwise the first weighing machine of the center with the transfer flag set is taken,
        // or null when there is none.
        if (string.IsNullOrEmpty(result))
        {
            IWeighingMachineManager manager = ManagerFactory.GetManager<IWeighingMachineManager>();
            FindOptions findOptions = new();
            findOptions
                .Where(Criteria.Equals(PbasculFields.CODCEN_CN, batch.Center))
                .And(Criteria.Equals(PbasculFields.TRANSF_BC, true));
            var wm = await manager.GetQuery(dal.Dal, findOptions).FirstOrDefaultAsync();
            result = wm?.CODBSC_BC;
        }

        return result;
    }

    protected override async Task BeforeCreation(GrapeBatchInfo newObject, CancellationToken cancellationToken = default)
    {
        await CompleteBeforeCreation(newObject);
    }

    /// <summary>
    /// Recipients are saved first, then delivery data is updated, and only then is the creation
    /// notification published. The recipient list is read from the object supplied by the caller.
    /// </summary>
    protected override async Task AfterCreation(GrapeBatchInfo newObject, pbplots raw, GrapeBatchInfo providedObject, CancellationToken cancellationToken = default)
    {
        await SaveRecipients(newObject, providedObject.Recipients, raw);
        await UpdateGrapeBatchValues(newObject, raw);

        if (mediator is not null)
        {
            await mediator.Publish(new GrapeBatchCreatedNotification()
            {
                Batch = newObject,
            });
        }
    }

    /// <summary>
    /// The stored MarcNumber and Edited values replace whatever the caller sent, so an update
    /// cannot change them.
    /// </summary>
    protected override async Task BeforeUpdate(GrapeBatchInfo providedObject, UpdateContext updateContext, CancellationToken cancellationToken = default)
    {
        providedObject.MarcNumber = updateContext.PreviousObject.MarcNumber;
        providedObject.Edited = updateContext.PreviousObject.Edited;
    }

    protected override async Task AfterUpdate(GrapeBatchInfo newObject, pbplots newData, UpdateContext updateContext,
        GrapeBatchInfo providedObject, CancellationToken cancellationToken = default)
    {
        // Only when the capacity changed and the caller sent no recipients are the stored
        // recipients reloaded and rescaled to the new capacity.
        if (updateContext.PreviousObject.Capacity != newObject.Capacity && (providedObject?.Recipients?.Count ?? 0) == 0)
        {
            await UpdateRecipientsQuantities(newObject, providedObject);
        }

        // By this point providedObject.Recipients may hold the reloaded, rescaled list, which is
        // then written back; an empty list leaves the stored rows untouched.
        await SaveRecipients(newObject, providedObject.Recipients, newData);
        await UpdateGrapeBatchValues(newObject, newData);

        if (mediator is not null)
        {
            await mediator.Publish(new GrapeBatchModifiedNotification()
            {
                NewBatch = newObject,
                OldBatch = updateContext.PreviousObject,
            });
        }
    }

    /// <summary>
    /// Rescales the stored recipient shares to the provided capacity; if the batch has no stored
    /// recipients it does nothing.
    /// </summary>
    private async Task UpdateRecipientsQuantities(GrapeBatchInfo newObject, GrapeBatchInfo providedObject)
    {
        // This appends the stored rows to providedObject.Recipients, which the caller has already
        // found to be empty.
        await FillBatchesDetails(providedObject.Year, providedObject.Center, new List<GrapeBatchInfo>() { providedObject });
        if (providedObject.Recipients is null || providedObject.Recipients.Count == 0)
        {
            return;
        }

        var totalCapacity = providedObject.Capacity;

        decimal maxQuantity = 0;
        decimal totalRecipientsQuantities = 0;
        decimal previousTotal = providedObject.Recipients.Sum(x => x.Quantity);
        GrapeBatchRecipient maxRecipient = null;
        foreach (var rec in providedObject.Recipients)
        {
            // Each share keeps its proportion of the old total and is rounded to a whole quantity.
            // Example: shares 1 and 2 (total 3) with a new capacity of 100 become 33 and 67.
            // previousTotal comes from the stored recipients; when it is zero, the capacity is
            // split evenly between them.
            rec.Quantity = previousTotal == 0
                ? Math.Round(providedObject.Capacity / providedObject.Recipients.Count)
                : Math.Round(rec.Quantity / previousTotal * providedObject.Capacity);
            totalRecipientsQuantities += rec.Quantity;
            if (rec.Quantity > maxQuantity)
            {
                maxQuantity = rec.Quantity;
                maxRecipient = rec;
            }
        }

        // correct rounding
        if (totalRecipientsQuantities != totalCapacity && maxRecipient != null)
        {
            // Math.Round uses banker's rounding by default, and the leftover goes to the first
            // recipient with the largest share. For example, a capacity of 100 split as 1, 1 and 1
            // gives 33 each, a total of 99, so the first recipient ends at 34.
            maxRecipient.Quantity += totalCapacity - totalRecipientsQuantities;
        }
    }

    /// <summary>
    /// Save the grape batch recipients table.
    /// </summary>
    private async Task SaveRecipients(GrapeBatchInfo infoObj, IList<GrapeBatchRecipient> providedRecipients, pbplots data)
    {
        // A null or empty list leaves the existing rows in place, so recipients can't be cleared
        // through this method.
        if (providedRecipients is null || providedRecipients.Count == 0)
        {
            return;
        }

        // delete all current batches in PBPLOTD
        FindOptions deleteFindOptions = new();
        deleteFindOptions.AddCriterion(Criteria.Equals(PbplotdFields.ANNEEV_XX, data.ANNEEV_XX));
        deleteFindOptions.AddCriterion(Criteria.Equals(PbplotdFields.CODCEN_CN, data.CODCEN_CN));
        deleteFindOptions.AddCriterion(Criteria.Equals(PbplotdFields.NUMLOT_LO, data.NUMLOT_LO));
        var manager = ManagerFactory.GetManager<IGrapesBatchRecipientManager>();
        // Every recipient row for this year, center and batch number is deleted before the full
        // list is recreated; the provided list replaces the stored one and is not merged with it.
        await manager.DeleteAllAsync(dal.Dal, deleteFindOptions);

        // create required batches
        IList<pbplotd> batches = new List<pbplotd>();
        foreach (var provided in providedRecipients)
        {
            // Each provided recipient becomes one row keyed like the batch, and its decimal
            // quantity is stored as a double.
            var batch = new pbplotd()
            {
                ANNEEV_XX = data.ANNEEV_XX,
                CODCEN_CN = data.CODCEN_CN,
                NUMLOT_LO = data.NUMLOT_LO,

                DESTIN_XX = provided.Recipient,
                QTEPRE_XX = (double)provided.Quantity,
            };

            batches.Add(batch);
        }

        await manager.CreateAllAsync(dal.Dal, batches);
    }

    /// <summary>
    /// The raw row is not used; the delivery data is recomputed from the business object.
    /// </summary>
    private async Task UpdateGrapeBatchValues(GrapeBatchInfo infoObj, pbplots raw)
    {
        GrapeBatchHelper helper = new(dal as IDalApports);
        await helper.UpdateDeliveryData(infoObj);
    }

    /// <summary>
    /// Center access is checked for the key of the requested batch.
    /// </summary>
    protected override async Task CheckDataKeyAccess(BusinessKey<pbplots> key, CancellationToken cancellationToken = default)
    {
        GrapeBatchKey castKey = key as GrapeBatchKey;
        await DataAccessGuard.CheckCenterAccess(dal as IDalApports, castKey.Center);
    }

    /// <summary>
    /// Every deletion fails validation with a fixed message, so no batch can be deleted through
    /// this worker.
    /// </summary>
    protected override IAsyncValidator<GrapeBatchInfo> GetDeletionValidator()
    {
        return new FuncAsyncValidator<GrapeBatchInfo>(async (obj, result) =>
        {
            result.AddFailure(new ValidationFailure("", "", "Un lot ne peut pas être supprimé"));
        });
    }

    /// <summary>
    /// The validator gets the stored version on update and null on creation.
    /// </summary>
    protected override IAsyncValidator<GrapeBatchInfo> GetValidator(UpdateContext updateContext)
    {
        return new GrapeBatchValidator(dal as IDalApports, updateContext?.PreviousObject);
    }

    #region Grape batch read

    /// <summary>
    /// With withDetails set, the recipients are loaded into the batch after the base lookup.
    /// </summary>
    public async Task<GrapeBatchInfo> GetByCode(GrapeBatchKey key, bool withDetails)
    {
        var result = await GetByCode(key);
        if (withDetails)
        {
            await FillBatchesDetails(key.Year, key.Center, new GrapeBatchInfo[] { result });
        }

        return result;
    }

    /// <summary>
    /// Center access is checked before any query runs.
    /// </summary>
    public async Task<IList<GrapeBatchInfo>> GetAll(string year, string center, bool withDetails)
    {
        await DataAccessGuard.CheckCenterAccess(dal as IDalApports, center);

        var findOptions = new FindOptions();
        findOptions.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, year));
        findOptions.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, center));

        var result = await GetAll(findOptions);
        if (withDetails)
        {
            await FillBatchesDetails(year, center, result);
        }

        return result;
    }

    /// <summary>
    /// Details are loaded only when Options exists and WithDetails is true.
    /// </summary>
    public async Task<IList<GrapeBatchInfo>> GetAll(GrapeBatchFindModel model)
    {
        await DataAccessGuard.CheckCenterAccess(dal as IDalApports, model.Filter.Center);

        FindOptions findOptions = CreateFindOptions(model.Filter);

        var result = await GetAll(findOptions);
        if (model.Options?.WithDetails == true)
        {
            await FillBatchesDetails(model.Filter.Year, model.Filter.Center, result);
        }

        return result;
    }

    private FindOptions CreateFindOptions(GrapeBatchFilter filter)
    {
        var findOptions = new FindOptions();
        findOptions.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, filter.Year));
        findOptions.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, filter.Center));
        // A null or empty number list adds no filter, so every batch of the year and center is
        // returned.
        if (filter.BatchNumbers != null && filter.BatchNumbers.Count > 0)
        {
            findOptions.AddCriterion(Criteria.In(PbplotsFields.NUMLOT_LO, filter.BatchNumbers));
        }

        return findOptions;
    }

    /// <summary>
    /// Fill the <see cref="GrapeBatchInfo.Recipients" /> for the given batches.
    /// </summary>
    private async Task FillBatchesDetails(string year, string center, IList<GrapeBatchInfo> result)
    {
        var recipientManager = ManagerFactory.GetManager<IGrapesBatchRecipientManager>();
        // Batches are queried 100 numbers at a time to bound the size of the IN list; for example
        // 250 batches take three queries, for 100, 100 and 50.
        int chunkSize = 100;
        int i = 0;
        while (i < result.Count)
        {
            // Batch numbers must be unique within a chunk, since ToDictionary throws on a
            // duplicate key.
            var sub = result.Skip(i).Take(chunkSize).ToDictionary(x => x.Number, x => x);
            FindOptions f = new FindOptions();
            f.AddCriterion(Criteria.Equals(PbplotdFields.ANNEEV_XX, year));
            f.AddCriterion(Criteria.Equals(PbplotdFields.CODCEN_CN, center));
            f.AddCriterion(Criteria.In(PbplotdFields.NUMLOT_LO, sub.Keys));
            var batches = await recipientManager.GetAllAsync(dal.Dal, f);
            foreach (var batch in batches)
            {
                // Each stored row is appended to its batch's existing Recipients list, which is
                // created only when null.
                var batchInfo = sub[batch.NUMLOT_LO];
                batchInfo.Recipients ??= new List<GrapeBatchRecipient>();
                sub[batch.NUMLOT_LO].Recipients.Add(new GrapeBatchRecipient()
                {
                    Recipient = batch.DESTIN_XX,
                    Quantity = (decimal)batch.QTEPRE_XX,
                });
            }

            i += chunkSize;
        }
    }
    #endregion

}
