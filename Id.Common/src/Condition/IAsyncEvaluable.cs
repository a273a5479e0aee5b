using System.Threading.Tasks;

namespace Id.Common.Condition
{
    /// <summary>
    /// A condition whose evaluation needs asynchronous work, such as a database read.
    /// </summary>
    public interface IAsyncEvaluable<T>
    {
        Task<bool> EvaluateAsync(T obj);
    }
}
