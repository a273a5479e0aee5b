using System;
using System.Threading.Tasks;

namespace BriroDor.Base
{
    /// <summary>
    /// Default defers to the underlying dal configuration, Flush forces a flush after operations,
    /// None disables automatic flushing.
    /// </summary>
    public enum FlushMode
    {
        Default,
        Flush,
        None
    }

    /// <summary>
    /// Dal interface.
    /// </summary>
    public interface ILanteNiaDal : IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Mode to the dal to automatically flush the input data
        /// Use the Default mode to use the underlying dal configuration for automatic flush.
        /// Force a Flush at the end of operations if set to Flush
        /// </summary>
        FlushMode DefaultFlushMode { get; set; }

        /// <summary>
        /// Get the name of the database where the datas are stored
        /// </summary>
        string DatabaseName { get; }

        /// <summary>
        /// Open a transaction
        /// </summary>
        /// <returns></returns>
        void OpenTransaction();

        /// <summary>
        /// Open a transaction
        /// </summary>
        /// <returns></returns>
        Task OpenTransactionAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Commit a transaction
        /// </summary>
        /// <returns></returns>
        void CommitTransaction();

        /// <summary>
        /// Commit a transaction
        /// </summary>
        /// <returns></returns>
        Task CommitTransactionAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Rollback a transaction
        /// </summary>
        /// <returns></returns>
        void RollbackTransaction();

        /// <summary>
        /// Rollback a transaction
        /// </summary>
        /// <returns></returns>
        Task RollbackTransactionAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Reports if a transaction is opened
        /// </summary>
        /// <returns>true if there is an active transaction, false otherwise</returns>
        bool IsOpened();

        /// <summary>
        /// This method allows to know if a specified member was initialized (either via explicit initialization, or via lazy loading).
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fieldName"></param>
        /// <returns>
        /// Returns the status of lazy loading initialization for the specified member.
        /// * True -> Initialized
        /// * False-> Not Initialized
        /// </returns>
        bool IsInitialized(object obj, string fieldName);

        /// <summary>
        /// Checks if the object is initialized
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        bool IsInitialized(object obj);

        /// <summary>
        /// This method allows to initialize a member loaded lazily.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="fieldName"></param>
        void Initialize(object data, string fieldName);

        /// <summary>
        /// Flush pending operations.
        /// </summary>
        void Flush();

        /// <summary>
        /// Flush asynchronousely pending operations.
        /// </summary>
        Task FlushAsync();
    }
}
