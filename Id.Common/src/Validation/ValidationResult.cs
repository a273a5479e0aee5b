/*
 * Collects failures and counts those at Error level; IsValid holds while that count is zero, so
 * failures at other levels never make a result invalid. AddFailure is the only place the count
 * changes, and Merge and Make go through it. FormatFailures lists messages at or above a chosen
 * level, Error by default.
 */
using System.Collections;
using System.Runtime.Serialization;
using System.Text;

namespace Id.Common.Validation
{
    [DataContract]
    public class ValidationResult : IEnumerable<ValidationFailure>
    {
        [DataMember]
        public IList<ValidationFailure> Failures
        {
            get => failures;

            // Assigning a new list does not recount ErrorCount, so errors in it do not affect
            // IsValid.
            set => failures = value;
        }

        [DataMember]
        public uint ErrorCount { get; private set; }

        public bool IsValid => ErrorCount == 0;

        private IList<ValidationFailure> failures = new List<ValidationFailure>();

        public ValidationResult()
        {
            this.ErrorCount = 0;
        }

        public void AddFailure(ValidationFailure failure)
        {
            failures.Add(failure);
            // Example: one Error and one failure at another level leave ErrorCount at 1.
            if (failure.Priority == FailureLevel.Error)
            {
                ErrorCount++;
            }
        }

        public IEnumerator<ValidationFailure> GetEnumerator()
        {
            foreach (var failure in failures)
            {
                yield return failure;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public string FormatFailures()
        {
            return this.FormatFailures(FailureLevel.Error);
        }

        public string FormatFailures(FailureLevel minLevel)
        {
            var builder = new StringBuilder();
            foreach (var failure in failures)
            {
                // Compares the numeric order of FailureLevel values. Two matching failures give "
                // - Name missing\n - Age negative\n"; none give an empty string.
                if (failure.Priority >= minLevel)
                {
                    builder.Append(" - ").Append(failure.Message).Append("\n");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Goes through AddFailure, so the other result's errors add to this count.
        /// </summary>
        public void Merge(ValidationResult other)
        {
            foreach (var failure in other.Failures)
            {
                AddFailure(failure);
            }
        }

        /// <summary>
        /// Shortcut for a result that holds a single failure.
        /// </summary>
        public static ValidationResult Make(string fieldName, object fieldValue, string msg, FailureLevel level = FailureLevel.Error)
        {
            var result = new ValidationResult();
            result.AddFailure(new ValidationFailure(fieldName, fieldValue, msg, level));
            return result;
        }

        public static ValidationResult Make(string fieldName, string msg, FailureLevel level = FailureLevel.Error)
        {
            var result = new ValidationResult();
            result.AddFailure(new ValidationFailure(fieldName, null, msg, level));
            return result;
        }
    }
}
