using Id.Common.Math;
using System;

namespace Id.Common.Condition
{
    /// <summary>
    /// base class for number validation condition, with optional range constraint
    /// </summary>
    /// <since>1.0</since>
    public abstract class AbstractStringIsNumber<T> : AbstractStringCheck where T : IComparable<T>
    {
        /// <summary>
        /// Null means any value that parses is accepted. Otherwise the parsed value must also lie
        /// in the range.
        /// </summary>
        public IRange<T> ValidityRange { get; set; }

        protected AbstractStringIsNumber() { }

        protected AbstractStringIsNumber(bool nullAccepted, bool trim) : base(nullAccepted, trim)
        {
            // The parameterless constructor leaves this null as well.
            ValidityRange = null;
        }
    }
}
