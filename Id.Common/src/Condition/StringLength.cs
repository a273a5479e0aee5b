namespace Id.Common.Condition
{
    /// <summary>
    ///<p>condition intended to check the length (number of Unicode characters) of a string</p>
    ///<p>checked length must be hold between min and max inclusively</p>
    /// <since>1.0</since>
    /// </summary>
    public class StringLength : AbstractStringCheck
    {
        public uint MinimumLength { get; set; }
        public uint MaximumLength { get; set; }

        public StringLength() : this(0) { }

        public StringLength(uint lg) : this(lg, lg) { }

        public StringLength(uint min, uint max)
        {
            MinimumLength = min;
            MaximumLength = max;
        }

        protected override bool DoEvaluation(string str)
        {
            // A configuration error that is raised only when evaluating. The condition throws
            // whenever min is greater than max.
            if (MinimumLength > MaximumLength)
            {
                throw new EvaluationException("Invalid length constraint. min length must be >= max length");
            }

            // Counts UTF-16 code units, so a surrogate pair counts as 2.
            uint length = (uint)str.Length;
            return length >= MinimumLength && length <= MaximumLength;
        }
    }
}
