using System.Threading.Tasks;

namespace BriroDor.Base
{
    /// <summary>
    /// This class wraps the calls to single element query
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class SingleQuery<T>
        where T : class
    {
        /// <summary>
        /// Set the resulting entity in read only mode
        /// </summary>
        /// <returns></returns>
        public abstract SingleQuery<T> ReadOnly();

        /// <summary>
        /// Set the resulting entity in editable mode
        /// </summary>
        /// <returns></returns>
        public abstract SingleQuery<T> Lock();

        /// <summary>
        /// Get the object returned by the query
        /// </summary>
        /// <returns></returns>
        public abstract T GetObject();

        /// <summary>
        /// Get the object returned by the query
        /// </summary>
        /// <returns></returns>
        public abstract Task<T> GetObjectAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The implicit conversion runs the query synchronously, so an assignment alone triggers
        /// database access and blocks the thread.
        /// </summary>
        public static implicit operator T(SingleQuery<T> query)
        {
            return query.GetObject();
        }
    }
}
