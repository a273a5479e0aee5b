/*
 * Exception raised by conditions when an evaluation can't produce a boolean, such as a missing
 * reference, bad input or a failing comparison; the cause is often kept as InnerException.
 */
using System;
using System.Runtime.Serialization;

namespace Id.Common.Condition
{
    /// <summary>
    /// <since>1.0</since>
    /// </summary>
    [Serializable]
    public class EvaluationException : Exception
    {
        public EvaluationException() { }

        public EvaluationException(String message) : base(message) { }

        public EvaluationException(String message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Serialization constructor used when a serialized instance of this [Serializable]
        /// exception is rebuilt.
        /// </summary>
        protected EvaluationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
