/*
 * Runs the create, update, patch and delete flows for one entity type on top of the read support
 * inherited from BasicDataReader. Each public operation has a validate-only twin; both call one
 * shared private method, which stops before any write and returns null when the flag is set. Every
 * flow runs the same order of steps: access checks, loading the stored row, overridable hooks,
 * validation, persisting through the data manager and a final hook. Subclasses plug in through the
 * empty virtual hooks, the abstract validator getters and the optional merger. Failures are logged
 * and rethrown, except when the row is missing or the run is validate-only.
 */
using System;
using System.Threading.Tasks;
using Id.Common.Condition;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Validation;
using BriroDor.Base;
using BriroDor.Validation;
using NLog;
using SystemTextJsonPatch;

namespace Id.Service.Base;

/// <summary>
/// Tp is the object callers work with and DataTp the stored form. MapperFacade converts between the
/// two, and KeyType is the store key returned on creation.
/// </summary>
public abstract class BasicDataWorker<Tp, DataTp, KeyType> : BasicDataReader<Tp, DataTp, KeyType>
    where Tp : class
    where DataTp : class
{
    /// <summary>
    /// Static, so every closed generic form of this class writes to the same class logger.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Carries the row as loaded before an update or patch, both as DataTp and as its mapped Tp. It
    /// is handed to hooks and to GetValidator; creation passes null in its place.
    /// </summary>
    public class UpdateContext
    {
        public Tp PreviousObject { get; set; }
        public DataTp PreviousData { get; set; }

        public UpdateContext(Tp previousObj, DataTp previousData)
        {
            PreviousObject = previousObj;
            PreviousData = previousData;
        }
    }

    protected BasicDataWorker(IDalWrapper dal)
        : base(dal)
    {
    }

    #region CRUD

    /// <summary>
    /// Returns the object as re-read from the store after the insert, not the instance passed in.
    /// </summary>
    public virtual async Task<Tp> Create(Tp theObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        return await DoCreate(theObject, false, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Runs access checks, hooks and validation exactly as Create does, but writes nothing; a
    /// validation failure surfaces as a thrown exception.
    /// </summary>
    public virtual async Task ValidateCreate(Tp theObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await DoCreate(theObject, true, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns null when validateOnly is true, so only Create relies on the result.
    /// </summary>
    private async Task<Tp> DoCreate(Tp theObject, bool validateOnly, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        // Called outside the try block, so a failed creation access check is never logged here.
        await CheckCreationAccess(cancellationToken).ConfigureAwait(false);

        try
        {
            await BeforeCreation(theObject, cancellationToken).ConfigureAwait(false);

            // On creation there is no previous state, so the context is null and the same object
            // serves as both the new and the provided object.
            await BeforeValidation(theObject, null, theObject, cancellationToken).ConfigureAwait(false);

            await Validate(theObject, null, cancellationToken).ConfigureAwait(false);

            // Everything before this point has run, including hooks that may have side effects;
            // only mapping, insert, re-read and AfterCreation are skipped.
            if (validateOnly)
            {
                return null;
            }

            DataTp raw = MapperFacade.Map<Tp, DataTp>(theObject);

            var created = await DoCreateData(raw, cancellationToken).ConfigureAwait(false);
            var manager = created.Item1;
            KeyType key = created.Item2;

            // Re-reads the row by its new key, so the returned object reflects what the store
            // holds, including the assigned key, rather than the caller's input.
            raw = await manager.GetAsync(dal.Dal, key, cancellationToken).ConfigureAwait(false);
            Tp resultInfo = MapperFacade.Map<DataTp, Tp>(raw);
            await AfterCreation(resultInfo, raw, theObject, cancellationToken).ConfigureAwait(false);
            return resultInfo;
        }
        catch (Exception ex)
        {
            // Validate-only runs rethrow without logging; real creations log every failure,
            // including validation errors.
            if (!validateOnly)
            {
                Logger.Error(ex, "Error in create for object type {EntityInfo} : {Message}", typeof(Tp).Name, ex.Message);
            }
            throw;
        }
    }

    /// <summary>
    /// Overridable when a subclass must create the row through a different manager or in several
    /// steps. The returned manager is the one used to read the row back.
    /// </summary>
    protected virtual async Task<(IManager<DataTp, KeyType>, KeyType)> DoCreateData(DataTp raw, System.Threading.CancellationToken cancellationToken)
    {
        var manager = GetDataManager();
        // FlushMode.Flush writes the row inside the open unit of work, so the store-assigned key can
        // be read back; committing is up to the caller of the worker.
        var key = await manager.CreateAsync(dal.Dal, raw, FlushMode.Flush, cancellationToken).ConfigureAwait(false);

        return (manager, key);
    }

    public virtual async Task<Tp> Update(BusinessKey<DataTp> key, Tp theObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        return await DoUpdate(key, theObject, false, cancellationToken).ConfigureAwait(false);
    }

    public virtual async Task ValidateUpdate(BusinessKey<DataTp> key, Tp theObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await DoUpdate(key, theObject, true, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Steps run in this order: global access, key access, locked load, row access, BeforeUpdate,
    /// merge, BeforeValidation, Validate, write, AfterUpdate.
    /// </summary>
    private async Task<Tp> DoUpdate(BusinessKey<DataTp> key, Tp theObject, bool validateOnly, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await CheckUpdateAccess(cancellationToken).ConfigureAwait(false);
        // Checks the key before anything is loaded; CheckDataAccess later checks the loaded object
        // itself.
        await CheckDataKeyAccess(key, cancellationToken).ConfigureAwait(false);
        try
        {
            // Locks the row only for a real update; a validate-only run reads it without a lock.
            DataTp oldData = await LoadData(key, !validateOnly, cancellationToken);
            if (oldData == null)
            {
                throw new DataNotFoundException();
            }

            Tp oldObject = MapperFacade.Map<DataTp, Tp>(oldData);
            // Runs against the stored state, not against the incoming object, so access is judged
            // on what already exists.
            await CheckDataAccess(oldObject, cancellationToken).ConfigureAwait(false);

            var updateContext = new UpdateContext(oldObject, oldData);
            await BeforeUpdate(theObject, updateContext, cancellationToken).ConfigureAwait(false);

            // Produces both forms of the merged state: newObject for validation and hooks, and
            // newData for persisting.
            MergeForUpdate(theObject, oldData, oldObject,
                out Tp newObject, out DataTp newData);

            await BeforeValidation(newObject, updateContext, theObject, cancellationToken).ConfigureAwait(false);
            await Validate(newObject, updateContext, cancellationToken).ConfigureAwait(false);

            if (validateOnly)
            {
                return null;
            }
            // Uses FlushMode.None, unlike the Flush in DoCreateData. Nothing is read back
            // afterwards, and the caller receives newObject as merged in memory.
            await DoUpdateData(newData, cancellationToken).ConfigureAwait(false);
            await AfterUpdate(newObject, newData, updateContext, theObject, cancellationToken).ConfigureAwait(false);

            return newObject;
        }
        catch (Exception ex) when (ex is not DataNotFoundException)
        {
            // DataNotFoundException does not match the filter, so a missing row propagates without
            // a log entry in every mode.
            if (!validateOnly)
            {
                Logger.Error(ex, "Error in update for object type {EntityInfo} : {Message}", typeof(Tp).Name, ex.Message);
            }
            throw;
        }
    }

    private async Task DoUpdateData(DataTp newData, System.Threading.CancellationToken cancellationToken)
    {
        await GetDataManager().UpdateAsync(dal.Dal, newData, FlushMode.None, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Chooses between two strategies depending on whether GetMappingMerger returns a merger.
    /// </summary>
    private void MergeForUpdate(Tp theObject,
        DataTp oldData, Tp oldObject,
        out Tp newObject, out DataTp newData)
    {
        IGenericMapper<Tp, Tp> merger = GetMappingMerger();
        if (merger != null)
        {
            // With a merger, newObject is theObject transformed against oldObject, and newData is
            // oldObject mapped into oldData through an update mapping context.
            newObject = merger.Transform(theObject, new UpdateMappingContext<Tp>(oldObject));
            newData = MapperFacade.Map<Tp, DataTp>(oldObject, new UpdateMappingContext<DataTp>(oldData));
        }
        else
        {
            // Without a merger, the incoming object is mapped onto the loaded data. newObject is
            // then a Clone() of theObject when the type supports it, otherwise it is rebuilt from
            // the merged data.
            newData = MapperFacade.Map<Tp, DataTp>(theObject, new UpdateMappingContext<DataTp>(oldData));
            if (theObject is ICloneable)
            {
                newObject = (Tp)((theObject as ICloneable).Clone());
            }
            else
            {
                newObject = MapperFacade.Map<DataTp, Tp>(newData);
            }
        }
    }

    public virtual async Task<Tp> Patch(BusinessKey<DataTp> key, JsonPatchDocument<Tp> patch, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        return await DoPatch(key, patch, false, cancellationToken).ConfigureAwait(false);
    }

    public virtual async Task ValidatePatch(BusinessKey<DataTp> key, JsonPatchDocument<Tp> patch, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await DoPatch(key, patch, true, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Follows the same load and access steps as DoUpdate. The difference is that changes come from
    /// a JSON Patch document applied to a copy of the stored object, instead of from a full
    /// incoming object.
    /// </summary>
    private async Task<Tp> DoPatch(BusinessKey<DataTp> key, JsonPatchDocument<Tp> patch, bool validateOnly, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await CheckUpdateAccess(cancellationToken).ConfigureAwait(false);
        await CheckDataKeyAccess(key, cancellationToken).ConfigureAwait(false);
        try
        {
            DataTp oldData = await LoadData(key, !validateOnly, cancellationToken).ConfigureAwait(false);
            if (oldData == null)
            {
                throw new DataNotFoundException();
            }

            Tp oldObject = MapperFacade.Map<DataTp, Tp>(oldData);
            await CheckDataAccess(oldObject, cancellationToken).ConfigureAwait(false);

            var updateContext = new UpdateContext(oldObject, oldData);
            await BeforePatch(patch, updateContext, cancellationToken).ConfigureAwait(false);

            // Collects patch errors, such as a bad path or a failed test operation, as validation
            // failures instead of exceptions.
            ValidationResult result = new ValidationResult();
            Tp newObject;
            // The patch is applied to newObject, which comes from Clone() when available and
            // otherwise from a fresh mapping of oldData, rather than to oldObject, which the
            // context still refers to.
            if (oldObject is ICloneable)
            {
                newObject = (Tp)((oldObject as ICloneable).Clone());
            }
            else
            {
                newObject = MapperFacade.Map<DataTp, Tp>(oldData);
            }

            // An invalid patch throws DataValidationException before BeforeValidation and Validate
            // run.
            patch.CheckAndApply(newObject, result);
            if (!result.IsValid)
            {
                throw new DataValidationException(result);
            }

            // A patch has no full provided object, so hooks receive null for providedObject here.
            await BeforeValidation(newObject, updateContext, null, cancellationToken).ConfigureAwait(false);
            await Validate(newObject, updateContext, cancellationToken).ConfigureAwait(false);

            if (validateOnly)
            {
                return null;
            }

            // Maps the patched object onto the loaded row, so the written data starts from the
            // stored state.
            DataTp newData = MapperFacade.Map<Tp, DataTp>(newObject, new UpdateMappingContext<DataTp>(oldData));
            await DoUpdateData(newData, cancellationToken).ConfigureAwait(false);
            await AfterPatch(newObject, newData, updateContext, patch, cancellationToken).ConfigureAwait(false);

            return newObject;
        }
        catch (Exception ex) when (ex is not DataNotFoundException)
        {
            if (!validateOnly)
            {
                Logger.Error(ex, "Error in patch for object type {EntityInfo} : {Message}", typeof(Tp).Name, ex.Message);
            }
            throw;
        }
    }

    public virtual async Task Delete(BusinessKey<DataTp> key, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await DoDelete(key, false, cancellationToken).ConfigureAwait(false);
    }

    public virtual async Task ValidateDelete(BusinessKey<DataTp> key, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await DoDelete(key, true, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Loads and locks the row, checks access, runs both pre-delete hooks and the deletion
    /// validator, then deletes. The validate-only run stops just before the delete.
    /// </summary>
    private async Task DoDelete(BusinessKey<DataTp> key, bool validateOnly, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        await CheckDeletionAccess(cancellationToken).ConfigureAwait(false);
        await CheckDataKeyAccess(key, cancellationToken).ConfigureAwait(false);

        try
        {
            DataTp current = await LoadData(key, !validateOnly, cancellationToken).ConfigureAwait(false);
            if (current == null)
            {
                throw new DataNotFoundException();
            }

            Tp existingObject = MapperFacade.Map<DataTp, Tp>(current);
            await CheckDataAccess(existingObject, cancellationToken).ConfigureAwait(false);

            // BeforeDeletion runs before BeforeDeleteValidation, and both run before
            // ValidateDeletion. Both also run in validate-only mode.
            await BeforeDeletion(existingObject, current, cancellationToken).ConfigureAwait(false);
            await BeforeDeleteValidation(existingObject, current, cancellationToken).ConfigureAwait(false);

            // Uses the separate deletion validator, which receives no update context.
            await ValidateDeletion(existingObject, cancellationToken).ConfigureAwait(false);

            if (validateOnly)
            {
                return;
            }
            await DoDeleteData(current, cancellationToken).ConfigureAwait(false);
            await AfterDeletion(existingObject, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception ex) when (ex is not DataNotFoundException)
        {
            if (!validateOnly)
            {
                Logger.Error(ex, "Error in delete for object type {EntityInfo} : {Message}", typeof(Tp).Name, ex.Message);
            }
            throw;
        }
    }

    /// <summary>
    /// Deletes with FlushMode.None, as updates do; overridable, for example to replace a hard
    /// delete.
    /// </summary>
    protected virtual async Task DoDeleteData(DataTp current, System.Threading.CancellationToken cancellationToken)
    {
        await GetDataManager().DeleteAsync(dal.Dal, current, FlushMode.None, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Same as LoadData with the lock always requested.
    /// </summary>
    [Obsolete("Use LoadData instead")]
    protected virtual async Task<DataTp> LoadAndLockData(BusinessKey<DataTp> key, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        return await LoadData(key, true, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Finds the row by turning the business key into a primary-key predicate on the manager's
    /// query.
    /// </summary>
    protected virtual async Task<DataTp> LoadData(BusinessKey<DataTp> key, bool withLock, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        var query = GetDataManager()
            .GetQuery(dal.Dal)
            .Where(key.ToPrimaryKey().ToPredicate());

        if (withLock)
        {
            // The lock is added to the query before it runs, so it applies to the row that is
            // read.
            query = query.Lock();
        }

        // Yields null when no row matches; each caller turns that into DataNotFoundException.
        return await query.FirstOrDefaultAsync(cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// The Before and After hooks below do nothing by default; subclasses override only the ones
    /// they need.
    /// </summary>
    protected virtual async Task BeforeCreation(Tp newObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task AfterCreation(Tp newObject, DataTp raw, Tp providedObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task BeforeValidation(Tp newObject, UpdateContext updateContext, Tp providedObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task AfterUpdate(Tp newObject, DataTp newData, UpdateContext updateContext, Tp providedObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task BeforeUpdate(Tp providedObject, UpdateContext updateContext, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task BeforeDeletion(Tp existingObject, DataTp current, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }
    protected virtual async Task AfterDeletion(Tp previousObject, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }
    protected virtual async Task BeforeDeleteValidation(Tp existingObject, DataTp current, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task BeforePatch(JsonPatchDocument<Tp> patch, UpdateContext updateContext, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }
    protected virtual async Task AfterPatch(Tp newObject, DataTp newData, UpdateContext updateContext, JsonPatchDocument<Tp> patch, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    /// <summary>
    /// The access checks do nothing by default. An override signals denial by throwing, which stops
    /// the flow before any load.
    /// </summary>
    protected virtual async Task CheckCreationAccess(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task CheckUpdateAccess(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    protected virtual async Task CheckDeletionAccess(System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
    }

    #endregion

    /// <summary>
    /// Receives the update context, or null on creation, so a subclass can return different rules
    /// for creation and for changes.
    /// </summary>
    protected abstract IAsyncValidator<Tp> GetValidator(UpdateContext updateContext);
    protected abstract IAsyncValidator<Tp> GetDeletionValidator();

    /// <summary>
    /// Returning null selects the mapping-only merge path in MergeForUpdate.
    /// </summary>
    protected virtual IGenericMapper<Tp, Tp> GetMappingMerger()
    {
        return null;
    }

    /// <summary>
    /// Runs the validator into a fresh result and throws DataValidationException carrying every
    /// collected failure when any exist. The cancellation token is not passed to the validator.
    /// </summary>
    public virtual async Task Validate(Tp infoObj, UpdateContext updateContext, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        IAsyncValidator<Tp> validator = GetValidator(updateContext);
        ValidationResult result = new ValidationResult();
        await validator.Validate(infoObj, result).ConfigureAwait(false);

        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }

    /// <summary>
    /// Same pattern as Validate, using the validator from GetDeletionValidator.
    /// </summary>
    public virtual async Task ValidateDeletion(Tp infoObj, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
    {
        IAsyncValidator<Tp> validator = GetDeletionValidator();
        ValidationResult result = new ValidationResult();
        await validator.Validate(infoObj, result).ConfigureAwait(false);

        if (!result.IsValid)
        {
            throw new DataValidationException(result);
        }
    }

    #region condition validation
    /// <summary>
    /// Records a failure, instead of throwing, when DataUsedCondition reports that rows of
    /// TargetDataTp match keys read from the tested object. The caller's validator then sees the
    /// failure through result.IsValid.
    /// </summary>
    protected void ConstraintCondition<TargetDataTp>(ConstraintConditionContext<Tp> context,
        string targetDataName,
        params (KeyCandidates, Func<Tp, Object>)[] keysAccessor)
        where TargetDataTp : class
    {
        // TestedObject is the object needs to be checked if there's still delete dependencied
        var condition = new DataUsedCondition<Tp, TargetDataTp, KeyType, IManager<TargetDataTp, KeyType>>(dal.Dal, keysAccessor);

        // The message is BaseMessage formatted with targetDataName. For example, "still used by
        // {0}" with "Orders" gives "still used by Orders".
        if (condition.Evaluate(context.TestedObject))
        {
            context.Result.AddFailure(new ValidationFailure(context.ColumnName,
                context.TestedObject,
                string.Format(context.BaseMessage, targetDataName)));
        }
    }

    /// <summary>
    /// Same as ConstraintCondition, but awaits EvaluateAsync.
    /// </summary>
    protected async Task ConstraintConditionAsync<TargetDataTp>(ConstraintConditionContext<Tp> context,
        string targetDataName,
        params (KeyCandidates, Func<Tp, Object>)[] keysAccessor)
        where TargetDataTp : class
    {
        // TestedObject is the object needs to be checked if there's still delete dependencied
        var condition = new DataUsedCondition<Tp, TargetDataTp, KeyType, IManager<TargetDataTp, KeyType>>(dal.Dal, keysAccessor);

        if (await condition.EvaluateAsync(context.TestedObject).ConfigureAwait(false))
        {
            context.Result.AddFailure(new ValidationFailure(context.ColumnName,
                context.TestedObject,
                string.Format(context.BaseMessage, targetDataName)));
        }
    }

    /// <summary>
    /// Passes ConditionCombine.Or to the condition, so the key accessor pairs are combined with Or.
    /// </summary>
    protected void ConstraintConditionOr<TargetDataTp>(ConstraintConditionContext<Tp> context,
        string targetDataName,
        params (KeyCandidates, Func<Tp, Object>)[] keysAccessor)
        where TargetDataTp : class
    {
        // TestedObject is the object needs to be checked if there's still delete dependencied
        var condition = new DataUsedCondition<Tp, TargetDataTp, KeyType, IManager<TargetDataTp, KeyType>>(dal.Dal, ConditionCombine.Or, keysAccessor);

        if (condition.Evaluate(context.TestedObject))
        {
            context.Result.AddFailure(new ValidationFailure(context.ColumnName,
                context.TestedObject,
                string.Format(context.BaseMessage, targetDataName)));
        }
    }

    /// <summary>
    /// Async form of ConstraintConditionOr.
    /// </summary>
    protected async Task ConstraintConditionOrAsync<TargetDataTp>(ConstraintConditionContext<Tp> context,
        string targetDataName,
        params (KeyCandidates, Func<Tp, Object>)[] keysAccessor)
        where TargetDataTp : class
    {
        // TestedObject is the object needs to be checked if there's still delete dependencied
        var condition = new DataUsedCondition<Tp, TargetDataTp, KeyType, IManager<TargetDataTp, KeyType>>(dal.Dal, ConditionCombine.Or, keysAccessor);

        if (await condition.EvaluateAsync(context.TestedObject).ConfigureAwait(false))
        {
            context.Result.AddFailure(new ValidationFailure(context.ColumnName,
                context.TestedObject,
                string.Format(context.BaseMessage, targetDataName)));
        }
    }
    #endregion
}
