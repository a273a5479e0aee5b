/*
 * Defines a data-access contract for entities of a class type T, each identified by a KeyType,
 * covering create, upsert, update, delete, lookup and querying. The interface holds no connection
 * of its own: each method except CreateSetPropertyBuilder is handed an ILanteNiaDal, so one
 * manager can work with several DAL instances. Every write takes a FlushMode that defaults to
 * FlushMode.Default, while reads take none. Most operations come as a synchronous method paired
 * with a Task-returning twin that accepts an optional CancellationToken. Set-based work goes
 * through FindOptions or through GetQuery, whose IQuery result allows further filtering, locking
 * and bulk update or delete.
 */
using System.Collections.Generic;
using Id.Common.Query;
using System.Threading;
using System.Threading.Tasks;

namespace BriroDor.Base
{
    public interface IManager<T, KeyType> where T : class
    {
        /// <summary>
        /// Settable per manager instance, unlike the per-call flushMode argument that every write
        /// also accepts.
        /// </summary>
        FlushMode DefaultFlushMode { get; set; }

        /// <summary>
        /// Returns the created entity's key as KeyType, the same type that Get and GetAsync look
        /// entities up by.
        /// </summary>
        KeyType Create(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default);
        Task<KeyType> CreateAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        /// <summary>
        /// The batch form takes and returns IList rather than IEnumerable, so inputs must already
        /// be materialized.
        /// </summary>
        IList<KeyType> CreateAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default);
        Task<IList<KeyType>> CreateAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
        
        /// <summary>
        /// Returns nothing, unlike Create, so no key comes back from an upsert.
        /// </summary>
        void CreateOrUpdate(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default);
        Task CreateOrUpdateAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
        void CreateOrUpdateAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default);
        Task CreateOrUpdateAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        void Update(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default);
        Task UpdateAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Takes two instances of T, obj and data, where Update takes only one.
        /// </summary>
        void UpdateValues(ILanteNiaDal dal, T obj, T data, FlushMode flushMode = FlushMode.Default);
        Task UpdateValuesAsync(ILanteNiaDal dal, T obj, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        void UpdateAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default);
        Task UpdateAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Set-based overload: FindOptions selects the rows and the builder names the assignments,
        /// so the caller passes no entity instances. Get the builder from CreateSetPropertyBuilder
        /// and fill it with chained SetProperty calls.
        /// </summary>
        void UpdateAll(ILanteNiaDal dal, FindOptions options, ISetPropertyBuilder<T> updateBuilder, FlushMode flushMode = FlushMode.Default);
        Task UpdateAllAsync(ILanteNiaDal dal, FindOptions options, ISetPropertyBuilder<T> updateBuilder, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Creates the builder consumed by the set-based UpdateAll and by IQuery.Update; it takes
        /// no DAL.
        /// </summary>
        ISetPropertyBuilder<T> CreateSetPropertyBuilder();

        void Delete(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default);
        Task DeleteAsync(ILanteNiaDal dal, T data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Deletes by IPrimaryKey&lt;T&gt; rather than by an instance or a KeyType.
        /// </summary>
        void DeleteByCode(ILanteNiaDal dal, IPrimaryKey<T> key, FlushMode flushMode = FlushMode.Default);   
        Task DeleteByCodeAsync(ILanteNiaDal dal, IPrimaryKey<T> key, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        void DeleteAll(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default);
        Task DeleteAllAsync(ILanteNiaDal dal, IList<T> data, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Overload that selects rows through FindOptions instead of a list of instances.
        /// </summary>
        void DeleteAll(ILanteNiaDal dal, FindOptions options, FlushMode flushMode = FlushMode.Default);
        Task DeleteAllAsync(ILanteNiaDal dal, FindOptions options, FlushMode flushMode = FlushMode.Default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Looks up by IPrimaryKey&lt;T&gt; and returns a SingleQuery&lt;T&gt; rather than T,
        /// whereas Get looks up by KeyType and returns T directly; GetByCode has no async twin.
        /// </summary>
        SingleQuery<T> GetByCode(ILanteNiaDal dal, IPrimaryKey<T> key);
        T Get(ILanteNiaDal dal, KeyType id);
        /// <summary>
        /// Returning ValueTask lets an implementation complete synchronously without allocating a
        /// Task.
        /// </summary>
        ValueTask<T> GetAsync(ILanteNiaDal dal, KeyType id, CancellationToken cancellationToken = default);
        /// <summary>
        /// options is nullable and defaults to null, so GetAll(dal) is a valid call with no
        /// FindOptions at all.
        /// </summary>
        IList<T> GetAll(ILanteNiaDal dal, FindOptions? options = null);
        Task<IList<T>> GetAllAsync(ILanteNiaDal dal, FindOptions? options = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns a composable IQuery&lt;T&gt; on which filtering, locking, projection, bulk
        /// Delete and Update can continue.
        /// </summary>
        IQuery<T> GetQuery(ILanteNiaDal dal, FindOptions? options = null);

        /// <summary>
        /// Obsolete is applied without the error flag, so existing calls still compile but raise a
        /// warning.
        /// </summary>
        [System.Obsolete("use GetQuery().Lock() instead")]
        SingleQuery<T> GetByCodeAndLock(ILanteNiaDal dal, IPrimaryKey<T> key);   
        [System.Obsolete("use GetQuery().Lock() instead")]     
        IList<T> GetAllAndLock(ILanteNiaDal dal, FindOptions? options = null);
        
        /// <summary>
        /// The two overloads test existence either by primary key or by FindOptions, and each
        /// returns a bool.
        /// </summary>
        bool CheckIfExists(ILanteNiaDal dal, IPrimaryKey<T> key);
        bool CheckIfExists(ILanteNiaDal dal, FindOptions options);
        Task<bool> CheckIfExistsAsync(ILanteNiaDal dal, IPrimaryKey<T> key, CancellationToken cancellationToken = default);
        Task<bool> CheckIfExistsAsync(ILanteNiaDal dal, FindOptions options, CancellationToken cancellationToken = default);
    }
}
