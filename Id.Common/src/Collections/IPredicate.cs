/*
 * Contract for a yes/no test on one value, implemented by CustomPredicate.
 */
namespace Id.Common.Collections
{
    public interface IPredicate<T>
    {
        bool Evaluate(T arg);
    }
}
