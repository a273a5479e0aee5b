/*
 * Exception for validation errors, with the usual constructors plus a protected one that rebuilds
 * it from serialization data.
 */
namespace Id.Common.Validation
{
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException() {}

        public ValidationException(string message) : base(message) { }

        public ValidationException(string message, Exception inner): base(message, inner) { }

        protected ValidationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
    }
}
