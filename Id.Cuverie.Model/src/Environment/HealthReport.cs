/*
 * Gathers health statuses into a JSON report, serialized as errors and statuses, whose errors flag
 * follows the statuses passed through Add.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Environment
{
    public class HealthReport
    {
        [JsonPropertyName("errors")]
        public bool HasErrors { get; set; }

        [JsonPropertyName("statuses")]
        public IList<HealthStatus> Statuses { get; set; }

        public HealthReport()
        {
            Statuses = new List<HealthStatus>();
            HasErrors = false;
        }

        /// <summary>
        /// Appends the status and latches HasErrors to true on any non-ok one; a later ok status
        /// never resets it, and adding straight to Statuses skips the flag.
        /// </summary>
        public void Add(HealthStatus healthStatus)
        {
            Statuses.Add(healthStatus);
            if (!healthStatus.IsOk)
            {
                HasErrors = true;
            }
        }
    }
}
