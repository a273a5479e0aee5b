/*
 * Adapts a plain delegate to IPredicate so delegate-based callers can use predicate-based code;
 * Evaluate just invokes the stored delegate.
 */
namespace Id.Common.Collections
{
    public class CustomPredicate<T> : IPredicate<T>
    {
        public delegate bool PredicateDelegate(T obj);

        private PredicateDelegate predicate;

        public CustomPredicate(PredicateDelegate predicate)
        {
            this.predicate = predicate;
        }

        public bool Evaluate(T arg)
        {
            return predicate(arg);
        }
    }
}
