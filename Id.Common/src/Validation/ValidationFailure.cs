/*
 * Describes one validation problem: the field, the offending value, a message and a severity,
 * exposed as data members for DataContract serialization.
 */
using System.Runtime.Serialization;

namespace Id.Common.Validation
{
    [DataContract]
    public class ValidationFailure
    {
        /// <summary>
        /// Private setters leave the object unchanged after construction; DataContractSerializer
        /// can still assign them.
        /// </summary>
        [DataMember]
        public string FieldName { get; private set; }

        [DataMember]
        public object FieldValue { get; private set; }

        [DataMember]
        public string Message { get; private set; }

        [DataMember]
        public FailureLevel Priority { get; private set; }

        /// <summary>
        /// Severity defaults to Error.
        /// </summary>
        public ValidationFailure(string fieldName, object fieldValue, string msg)
            : this(fieldName, fieldValue, msg, FailureLevel.Error)
        {
        }

        public ValidationFailure(string fieldName, object fieldValue, string msg, FailureLevel level)
        {
            this.FieldName = fieldName;
            this.FieldValue = fieldValue;
            this.Message = msg;
            this.Priority = level;
        }

        /// <summary>
        /// No field is named, so FieldName and FieldValue stay null.
        /// </summary>
        public ValidationFailure(string msg) : this(null, null, msg)
        { }

        public ValidationFailure(string msg, FailureLevel level) : this(null, null, msg, level)
        { }
    }
}
