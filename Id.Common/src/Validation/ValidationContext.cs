/*
 * Carries a validation result and named values shared across validation steps.
 */
namespace Id.Common.Validation
{
    public class ValidationContext
    {
        public ValidationResult Result { get; set; }

        private IDictionary<string, object> dataTable = new Dictionary<string, object>();

        public object this[string key]
        {
            // A missing key throws KeyNotFoundException.
            get => dataTable[key];

            set
            {
                // Setting an existing key replaces its value.
                if (dataTable.ContainsKey(key))
                {
                    dataTable.Remove(key);
                }

                dataTable.Add(key, value);
            }
        }
    }
}
