/*
 * Query for fermentation monitoring: type and date are required, while site, location and tank
 * codes are optional and stay null when absent.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Fermentation
{
    public class FindFermentationMonitoringModel
    {
        [JsonPropertyName("typeSuivi")]
        [JsonRequired]
        public FermentationMonitoringType FermentationType { get; set; }

        [JsonPropertyName("site")]
        public string Site { get; set; }

        [JsonPropertyName("lieu")]
        public string Location { get; set; }

        /// <summary>
        /// Tanks is a list of tank codes, not Tank objects.
        /// </summary>
        [JsonPropertyName("cuves")]
        public IList<string> Tanks { get; set; }

        [JsonPropertyName("dateSuivi")]
        [JsonRequired]
        public System.DateOnly MonitoringDate { get; set; }
    }
}
