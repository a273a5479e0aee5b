/*
 * A generic Entity Framework Core data-access base that performs create, update, delete, lookup
 * and existence checks for one entity type T, keyed by KeyType, through the DbContext held by the
 * dal passed to each call. Write methods first require an open transaction via CheckTransaction,
 * then stage changes in the context or run set-based ExecuteUpdate/ExecuteDelete statements, and
 * finally call HandleFlush, which saves only when GetFinalFlushMode resolves to Flush. Read
 * methods build queries through CreateObjectQuery, QueryableBuilder or EfQuery and need no open
 * transaction unless they lock rows. Subclasses supply GetKey and may override the default order
 * and the mandatory criterion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Id.Common.Introspection;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Core.Base;
using BriroDor.EntityFramework.Core.Base.Internal;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using NLog;

namespace BriroDor.EntityFramework.Base
{
    /// <summary>
    /// Subclasses fix T and KeyType and must implement GetKey. Every public method casts the dal to
    /// IEfDal, so a dal of another implementation fails with an InvalidCastException.
    /// </summary>
    public abstract class AbstractManager<T, KeyType> : IManager<T, KeyType> where T : class
    {
        /// <summary>
        /// Holds the static type T captured at construction, not the runtime type of any entity.
        /// </summary>
        protected Type clazz;

        /// <summary>
        /// Reads the key from an entity. The Create methods call it after flushing so that a
        /// store-generated value can be returned.
        /// </summary>
        public abstract KeyType GetKey(T obj);

        /// <summary>
        /// Manager-level fallback used when a call passes FlushMode.Default. GetFinalFlushMode
        /// consults it before the dal's own default.
        /// </summary>
        public FlushMode DefaultFlushMode { get; set; }

        public AbstractManager()
        {
            clazz = typeof(T);
        }

        /// <summary>
        /// Adds the entity and returns its key, read after the flush. With Flush the key reflects
        /// any value the database generated. With other modes, store-generated keys may still hold
        /// temporary or default values.
        /// </summary>
        public KeyType Create(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default)
        {
            // The transaction check runs outside the try, so its DalException reaches the caller
            // as is, without being logged or wrapped again.
            CheckTransaction(dal);
            try
            {
                // Add marks the entity as Added in the change tracker. It is saved only if
                // HandleFlush decides to save.
                T added = ((IEfDal)dal).Context.Set<T>().Add(data).Entity;
                HandleFlush((IEfDal)dal, flushMode);
                return GetKey(added);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error creating data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while creating data", ex);
            }
        }

        /// <summary>
        /// Async twin of Create. Failures, including cancellation during the add or the save, are
        /// logged and rethrown wrapped in DalException.
        /// </summary>
        public async Task<KeyType> CreateAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            try
            {
                // AddAsync is used so that value generators that need the database can run
                // asynchronously before the entity is tracked.
                EntityEntry<T> addedData = await ((IEfDal)dal).Context.Set<T>().AddAsync(data, cancellationToken).ConfigureAwait(false);
                await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
                return GetKey(addedData.Entity);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error creating data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while creating data", ex);
            }
        }

        /// <summary>
        /// Returns keys in the same order as the input list. An empty list adds nothing, still goes
        /// through HandleFlush, and returns an empty list.
        /// </summary>
        public IList<KeyType> CreateAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            try
            {
                // Collects the tracked instances so keys are read from them after the single flush
                // that covers the whole batch.
                IList<T> added = new List<T>();
                DbSet<T> set = ((IEfDal)dal).Context.Set<T>();
                foreach (T item in data)
                {
                    added.Add(set.Add(item).Entity);
                }
                // A single save for the whole batch means either all rows are written together or
                // the save fails and the batch is reported as one DalException.
                HandleFlush((IEfDal)dal, flushMode);
                IList<KeyType> keys = new List<KeyType>();
                foreach (T item in added)
                {
                    keys.Add(GetKey(item));
                }
                return keys;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error creating data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while creating data", ex);
            }
        }

        /// <summary>
        /// Async batch create. Items are added one at a time, each awaited, then flushed once, and
        /// keys are returned in input order.
        /// </summary>
        public async Task<IList<KeyType>> CreateAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            try
            {
                IList<T> datas = new List<T>();
                DbContext context = ((IEfDal)dal).Context;
                DbSet<T> set = context.Set<T>();
                foreach (T item in data)
                {
                    EntityEntry<T> entry = await set.AddAsync(item, cancellationToken).ConfigureAwait(false);
                    datas.Add(entry.Entity);
                }
                await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
                IList<KeyType> keys = new List<KeyType>();
                foreach (T item in datas)
                {
                    keys.Add(GetKey(item));
                }
                return keys;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error creating data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while creating data", ex);
            }
        }

        /// <summary>
        /// Adds the entity only when the context does not track it yet. A tracked entity is left as
        /// is, and any changes to it are picked up by change tracking at the next save. This method
        /// has no try block, so EF exceptions reach the caller unwrapped.
        /// </summary>
        public void CreateOrUpdate(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            // Detached means the context has never seen this instance. Tracked instances in any
            // state, including Deleted, are not re-added.
            if (context.Entry(data).State == EntityState.Detached)
            {
                context.Set<T>().Add(data);
            }
            HandleFlush((IEfDal)dal, flushMode);
        }

        /// <summary>
        /// Async variant of CreateOrUpdate with the same detached-only add rule.
        /// </summary>
        public async Task CreateOrUpdateAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            if (context.Entry(data).State == EntityState.Detached)
            {
                await context.Set<T>().AddAsync(data, cancellationToken).ConfigureAwait(false);
            }
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Applies the CreateOrUpdate rule per item, then flushes once for the whole list.
        /// </summary>
        public void CreateOrUpdateAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            foreach (T item in data)
            {
                // Checked per item so a mixed list adds only the untracked items.
                if (context.Entry(item).State == EntityState.Detached)
                {
                    context.Set<T>().Add(item);
                }
            }
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task CreateOrUpdateAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            foreach (T item in data)
            {
                if (context.Entry(item).State == EntityState.Detached)
                {
                    await context.Set<T>().AddAsync(item, cancellationToken).ConfigureAwait(false);
                }
            }
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies every non-key mapped property from data onto obj, attaching obj first if needed,
        /// so the context detects the differences on save. The data instance itself is never
        /// attached or tracked.
        /// </summary>
        private DbContext InternalUpdateValues(ILanteNiaDal dal, T obj, T data)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            // The entry is taken before any Attach. It is used only to list the entity's mapped
            // properties.
            EntityEntry<T> entry = context.Entry(obj);
            if (entry.State == EntityState.Detached)
            {
                // Attach puts obj in the Unchanged state. The property assignments below then
                // appear as modifications when changes are detected during SaveChanges.
                context.Set<T>().Attach(obj);
            }
            // Uses the runtime type of obj, which can be a subclass or proxy of T, so reflection
            // finds properties declared there.
            IntrospectionHelper helper = IntrospectionHelper.GetIntrospectionHelper(obj.GetType());
            // CurrentValues.Properties lists scalar mapped properties, so navigation properties
            // are not copied.
            foreach (IProperty property in entry.CurrentValues.Properties)
            {
                // Key properties are skipped because changing a tracked entity's key is not
                // allowed. obj keeps its own identity and takes only the other values from data.
                if (!property.IsPrimaryKey())
                {
                    helper.Set(obj, property.Name, helper.Get(data, property.Name));
                }
            }
            return context;
        }

        /// <summary>
        /// Copies values from data into obj through InternalUpdateValues, which also checks the
        /// transaction, then flushes according to the resolved mode.
        /// </summary>
        public void UpdateValues(ILanteNiaDal dal, T obj, T data, FlushMode flushMode = FlushMode.Default)
        {
            InternalUpdateValues(dal, obj, data);
            HandleFlush((IEfDal)dal, flushMode);
        }

        /// <summary>
        /// Async twin of UpdateValues. Only the flush step is awaited, because copying values is
        /// synchronous.
        /// </summary>
        public async Task UpdateValuesAsync(ILanteNiaDal dal, T obj, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            InternalUpdateValues(dal, obj, data);
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Marks nothing explicitly. It relies on the context already tracking data and detecting
        /// its changed properties when saved, so a detached object is rejected rather than silently
        /// ignored.
        /// </summary>
        public void Update(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            // Throws DalException for a detached entity, because saving would otherwise write
            // nothing for it.
            CheckObjectIsAttached(dal, data);
            _ = ((IEfDal)dal).Context;
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task UpdateAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            CheckObjectIsAttached(dal, data);
            _ = ((IEfDal)dal).Context;
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Every item must already be tracked. The first detached item throws before anything is
        /// saved.
        /// </summary>
        public void UpdateAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            // IList<T> always implements ICollection<T>, so this cast selects the collection
            // overload of CheckObjectIsAttached.
            CheckObjectIsAttached(dal, (ICollection<T>)data);
            _ = ((IEfDal)dal).Context;
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task UpdateAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            CheckObjectIsAttached(dal, (ICollection<T>)data);
            _ = ((IEfDal)dal).Context;
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Set-based update: builds a filtered query from options and runs one UPDATE statement in
        /// the database with the assignments collected in the builder.
        /// </summary>
        public void UpdateAll(ILanteNiaDal dal, FindOptions options, ISetPropertyBuilder<T> updateBuilder, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            // Ordering is requested, but it has no effect on which rows the UPDATE changes.
            IQueryable<T> query = CreateObjectQuery(dal, options, true);
            SetPropertyBuilder<T> builder = updateBuilder as SetPropertyBuilder<T>;
            // ExecuteUpdate runs immediately, regardless of the flush mode, and bypasses the
            // change tracker, so entities already loaded in the context keep their old values.
            query.ExecuteUpdate(builder.SetPropertiesAction);
            _ = ((IEfDal)dal).Context;
            // Any save here writes only other pending tracked changes, because the bulk update has
            // already run.
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task UpdateAllAsync(ILanteNiaDal dal, FindOptions options, ISetPropertyBuilder<T> updateBuilder, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            IQueryable<T> query = CreateObjectQuery(dal, options, true);
            SetPropertyBuilder<T> builder = updateBuilder as SetPropertyBuilder<T>;
            await query.ExecuteUpdateAsync(builder.SetPropertiesAction, cancellationToken).ConfigureAwait(false);
            _ = ((IEfDal)dal).Context;
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the concrete builder that the set-based UpdateAll overloads read their property
        /// assignments from.
        /// </summary>
        public ISetPropertyBuilder<T> CreateSetPropertyBuilder()
        {
            return new SetPropertyBuilder<T>();
        }

        /// <summary>
        /// A detached entity is attached first so that Remove can mark it Deleted, which needs only
        /// its key values to be set.
        /// </summary>
        public void Delete(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            DbSet<T> set = context.Set<T>();
            // Attaching puts the entity in the Unchanged state, which Remove can then turn into
            // Deleted without loading the row.
            if (context.Entry(data).State == EntityState.Detached)
            {
                set.Attach(data);
            }
            // Remove on an entity in the Added state just stops tracking it, so no DELETE is
            // issued for it.
            set.Remove(data);
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task DeleteAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            DbSet<T> set = context.Set<T>();
            if (context.Entry(data).State == EntityState.Detached)
            {
                set.Attach(data);
            }
            set.Remove(data);
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes by key with a single DELETE statement built from the key's predicate. The
        /// statement runs immediately, even when the resolved mode does not flush, and tracked
        /// instances of the row stay in the context.
        /// </summary>
        public void DeleteByCode(ILanteNiaDal dal, IPrimaryKey<T> key, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            try
            {
                ((IEfDal)dal).Context.Set<T>().Where(key.ToPredicate()).ExecuteDelete();
                HandleFlush((IEfDal)dal, flushMode);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error deleting data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while deleting data", ex);
            }
        }

        /// <summary>
        /// Async twin of DeleteByCode, with the same immediate database delete and the same error
        /// wrapping.
        /// </summary>
        public async Task DeleteByCodeAsync(ILanteNiaDal dal, IPrimaryKey<T> key, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            try
            {
                await ((IEfDal)dal).Context.Set<T>().Where(key.ToPredicate()).ExecuteDeleteAsync(cancellationToken).ConfigureAwait(false);
                await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error deleting data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while deleting data", ex);
            }
        }

        /// <summary>
        /// Deletes a list of entities through the change tracker. Detached items are attached
        /// first, then all of them are marked Deleted together and removed on the next save.
        /// </summary>
        public void DeleteAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            DbSet<T> set = context.Set<T>();
            foreach (T item in data)
            {
                if (context.Entry(item).State == EntityState.Detached)
                {
                    set.Attach(item);
                }
            }
            // RemoveRange works on the whole list, including items that were already tracked.
            set.RemoveRange(data);
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task DeleteAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            DbContext context = ((IEfDal)dal).Context;
            DbSet<T> set = context.Set<T>();
            foreach (T item in data)
            {
                if (context.Entry(item).State == EntityState.Detached)
                {
                    set.Attach(item);
                }
            }
            set.RemoveRange(data);
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Set-based delete of every row that matches options. It runs as one immediate statement
        /// with no tracking and no error wrapping.
        /// </summary>
        public void DeleteAll(ILanteNiaDal dal, FindOptions options, FlushMode flushMode = FlushMode.Default)
        {
            CheckTransaction(dal);
            ((IEfDal)dal).Context.Set<T>();
            // Ordering is skipped because it does not affect which rows are deleted.
            CreateObjectQuery(dal, options, false).ExecuteDelete();
            HandleFlush((IEfDal)dal, flushMode);
        }

        public async Task DeleteAllAsync(ILanteNiaDal dal, FindOptions options, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default)
        {
            CheckTransaction(dal);
            ((IEfDal)dal).Context.Set<T>();
            await CreateObjectQuery(dal, options, false).ExecuteDeleteAsync(cancellationToken).ConfigureAwait(false);
            await HandleFlushAsync((IEfDal)dal, flushMode, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up by key with Find, which returns an already tracked instance without querying
        /// and otherwise loads the row. It returns null when nothing matches. No open transaction
        /// is required.
        /// </summary>
        public T Get(ILanteNiaDal dal, KeyType id)
        {
            try
            {
                // Null keys return null without touching the database. For a value-type KeyType
                // this comparison never matches.
                if (id == null)
                {
                    return default;
                }
                return ((IEfDal)dal).Context.Set<T>().Find(id);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error retrieving data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while retrieving data", ex);
            }
        }

        public async ValueTask<T> GetAsync(ILanteNiaDal dal, KeyType id, CancellationToken cancellationToken = default)
        {
            try
            {
                if (id == null)
                {
                    return default;
                }
                // FindAsync takes the key values as an object array, so the single key is wrapped
                // in one.
                return await ((IEfDal)dal).Context.Set<T>().FindAsync(new object[] { id }, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error retrieving data, Entity {EntityName}", typeof(T).Name);
                throw new DalException("Error occured while retrieving data", ex);
            }
        }

        /// <summary>
        /// Returns a deferred single-row query for the key. Nothing runs until the returned query
        /// is executed.
        /// </summary>
        public SingleQuery<T> GetByCode(ILanteNiaDal dal, IPrimaryKey<T> key)
        {
            return new EfSingleQueryFromPk<T>(dal as IEfDal, key);
        }

        /// <summary>
        /// Locking needs an open transaction, so the check comes before the lock is added to the
        /// query.
        /// </summary>
        public SingleQuery<T> GetByCodeAndLock(ILanteNiaDal dal, IPrimaryKey<T> key)
        {
            CheckTransaction(dal);
            return new EfSingleQueryFromPk<T>(dal as IEfDal, key).Lock();
        }

        /// <summary>
        /// Builds a plain IQueryable from the entity set and lets EfCriteriaTools rewrite it from
        /// options, with ordering applied only when withOrder is true.
        /// </summary>
        public IQueryable<T> CreateObjectQuery(ILanteNiaDal dal, FindOptions options, bool withOrder = true)
        {
            DbSet<T> set = ((IEfDal)dal).Context.Set<T>();
            // The identity Select turns the DbSet into an IQueryable variable that
            // ApplyFindOptions can replace through ref.
            IQueryable<T> query = set.Select(obj => obj);
            EfCriteriaTools.ApplyFindOptions<T, KeyType>(ref query, this, options, withOrder);
            return query;
        }

        /// <summary>
        /// Delegates to QueryableBuilder, passing this manager so the builder can use its members.
        /// enablePagination lets callers turn off paging from options.
        /// </summary>
        public IQueryable<T> CreateQueryable(ILanteNiaDal dal, FindOptions options, bool enablePagination = true)
        {
            return QueryableBuilder<T, KeyType>.CreateQueryable(dal, this, options, enablePagination);
        }

        /// <summary>
        /// Runs the paginated query from GetQuery and materializes it. Options that match no rows
        /// give an empty list.
        /// </summary>
        public IList<T> GetAll(ILanteNiaDal dal, FindOptions options)
        {
            return GetQuery(dal, options).ToList();
        }

        public async Task<IList<T>> GetAllAsync(ILanteNiaDal dal, FindOptions options, CancellationToken cancellationToken = default)
        {
            return await GetQuery(dal, options).ToListAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the builder's query with pagination enabled in an EfQuery. The query stays
        /// deferred until it is enumerated or executed.
        /// </summary>
        public IQuery<T> GetQuery(ILanteNiaDal dal, FindOptions options = null)
        {
            return new EfQuery<T>(dal as IEfDal, QueryableBuilder<T, KeyType>.CreateQueryable(dal, this, options, true));
        }

        /// <summary>
        /// Adds a row lock to the same query that GetAll uses. This needs an open transaction, so
        /// locks are held until that transaction ends.
        /// </summary>
        public IList<T> GetAllAndLock(ILanteNiaDal dal, FindOptions options = null)
        {
            CheckTransaction(dal);
            return GetQuery(dal, options).Lock().ToList();
        }

        /// <summary>
        /// Supplies the default order expression as a string. Subclasses override it for entities
        /// that need a different ordering.
        /// </summary>
        protected internal virtual string GetDefaultOrder()
        {
            return "it.NUMENR_XX";
        }

        /// <summary>
        /// Returns no extra filter by default. Subclasses can return a criterion that is meant to
        /// apply in addition to the caller's options.
        /// </summary>
        protected internal virtual IQueryCriterion GetMandatoryCriterion()
        {
            return null;
        }

        /// <summary>
        /// Tests for a row matching the key with Any, which asks only whether a row exists and
        /// loads no entity.
        /// </summary>
        public bool CheckIfExists(ILanteNiaDal dal, IPrimaryKey<T> key)
        {
            DbContext context = ((IEfDal)dal).Context;
            return new EfQuery<T>(dal as IEfDal, context.Set<T>().Where(key.ToPredicate())).Any();
        }

        public async Task<bool> CheckIfExistsAsync(ILanteNiaDal dal, IPrimaryKey<T> key, CancellationToken cancellationToken = default)
        {
            DbContext context = ((IEfDal)dal).Context;
            return await new EfQuery<T>(dal as IEfDal, context.Set<T>().Where(key.ToPredicate())).AnyAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Existence check through the same builder path as GetQuery, so the builder applies the
        /// same option handling here.
        /// </summary>
        public bool CheckIfExists(ILanteNiaDal dal, FindOptions options)
        {
            return new EfQuery<T>(dal as IEfDal, QueryableBuilder<T, KeyType>.CreateQueryable(dal, this, options, true)).Any();
        }

        public async Task<bool> CheckIfExistsAsync(ILanteNiaDal dal, FindOptions options, CancellationToken cancellationToken = default)
        {
            return await new EfQuery<T>(dal as IEfDal, QueryableBuilder<T, KeyType>.CreateQueryable(dal, this, options, true)).AnyAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Guards every write and locking read. A dal whose transaction is not open causes a
        /// DalException before the context is touched.
        /// </summary>
        private void CheckTransaction(ILanteNiaDal dal)
        {
            if (!dal.IsOpened())
            {
                throw new DalException("Transaction is not started");
            }
        }

        /// <summary>
        /// The check only rejects Detached. An entity in the Deleted or Added state passes.
        /// </summary>
        private void CheckObjectIsAttached(ILanteNiaDal dal, T data)
        {
            if (((IEfDal)dal).Context.Entry(data).State == EntityState.Detached)
            {
                throw new DalException("Object is not attached");
            }
        }

        /// <summary>
        /// Checks items in list order and stops at the first detached one.
        /// </summary>
        private void CheckObjectIsAttached(ILanteNiaDal dal, ICollection<T> data)
        {
            foreach (T item in data)
            {
                CheckObjectIsAttached(dal, item);
            }
        }

        /// <summary>
        /// Changes are written to the database only when the resolved mode is Flush; for any other
        /// mode the changes stay pending in the context until something else saves it.
        /// </summary>
        private void HandleFlush(IEfDal dal, FlushMode flushMode)
        {
            if (GetFinalFlushMode(dal, flushMode) == FlushMode.Flush)
            {
                dal.Context.SaveChanges();
            }
        }

        /// <summary>
        /// Async twin of HandleFlush. The token is passed only to SaveChangesAsync.
        /// </summary>
        private async Task HandleFlushAsync(IEfDal dal, FlushMode flushMode, CancellationToken cancellationToken = default)
        {
            if (GetFinalFlushMode(dal, flushMode) == FlushMode.Flush)
            {
                await dal.Context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Resolves the effective flush mode in three steps: the per-call argument, then this
        /// manager's DefaultFlushMode, then the dal's DefaultFlushMode, and finally Flush if all
        /// three are Default. Example: call Default, manager None, dal Flush gives None; all
        /// three Default gives Flush, so an unconfigured setup saves after every write.
        /// </summary>
        private FlushMode GetFinalFlushMode(IEfDal dal, FlushMode flushMode)
        {
            FlushMode mode = flushMode == FlushMode.Default ? DefaultFlushMode : flushMode;
            if (mode == FlushMode.Default)
            {
                mode = dal.DefaultFlushMode;
            }
            if (mode == FlushMode.Default)
            {
                mode = FlushMode.Flush;
            }
            return mode;
        }

        /// <summary>
        /// Shared by all managers of the same closed generic type. It logs the errors that the
        /// Create, Get and DeleteByCode methods wrap in DalException.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
