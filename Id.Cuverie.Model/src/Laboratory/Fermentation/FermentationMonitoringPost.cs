/*
 * Shapes a fermentation monitoring post: the same type and date over tanks identified only by
 * code, each with an hour, a sample number, a finished flag, observations and a list of analyses.
 * JsonRequired makes deserialization fail when a tank's code, hour or analyses list, or any
 * top-level field, is missing.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Fermentation
{
    public class FermentationMonitoringPostInfo
    {
        [JsonPropertyName("typeSuivi")]
        [JsonRequired]
        public FermentationMonitoringType FermentationType { get; set; }
        
        [JsonPropertyName("dateSuivi")]
        [JsonRequired]
        public System.DateOnly MonitoringDate { get; set; }

        [JsonPropertyName("cuves")]
        [JsonRequired]
        public IList<FermentationMonitoringTank> Tanks { get; set; }
    }

    public class FermentationMonitoringTank
    {
        [JsonPropertyName("code")]
        [JsonRequired]
        public string Code { get; set; }
        
        [JsonPropertyName("numeroEchantillon")]
        public string SampleNumber { get; set; }

        [JsonPropertyName("heure")]
        [JsonRequired]
        public System.TimeOnly Hour { get; set; }

        [JsonPropertyName("termine")]
        public bool Finished { get; set; }

        [JsonPropertyName("observations")]
        public string Observations { get; set; }

        [JsonPropertyName("analyses")]
        [JsonRequired]
        public IList<FermentationAnalysis> Analysis { get; set; }
    }

    /// <summary>
    /// Neither Code nor Value of an analysis is required, so an entry can arrive with either one
    /// left null.
    /// </summary>
    public class FermentationAnalysis
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }
        [JsonPropertyName("valeur")]
        public string Value { get; set; }
    }
}
