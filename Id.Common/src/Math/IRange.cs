namespace Id.Common.Math
{
    /// <summary>
    /// A range of comparable values.
    /// </summary>
    public interface IRange<T> where T : System.IComparable<T>
    {
        T Min { get; }

        T Max { get; }

        bool Contains(T value);
    }
}
