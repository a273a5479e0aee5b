namespace Id.Common.Condition
{
    /// <summary>
    /// <p>interface to have access to some "control" options</p>
    /// <since>1.0</since>
    /// </summary>
    public interface IStringCheck : IEvaluable<string>
    {
        /// <summary>
        /// When true, null input passes. When false, it fails, and it never throws.
        /// </summary>
        public bool IsNullAccepted { get; set; }
        public bool IsTrim { get; set; }
    }
}
