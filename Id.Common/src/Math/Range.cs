namespace Id.Common.Math
{
    /// <summary>
    /// Inclusive range: both bounds belong to it.
    /// </summary>
    public class Range<T> : IRange<T> where T : System.IComparable<T>
    {
        public T Min { get; }

        public T Max { get; }

        public Range(T min, T max)
        {
            Min = min;
            Max = max;
        }

        public bool Contains(T value)
        {
            return value.CompareTo(Min) >= 0 && value.CompareTo(Max) <= 0;
        }
    }
}
