/*
 * Shapes the fermentation monitoring read model: a monitoring type and date over a list of tanks,
 * each tank with capacities, site, location and product references, its sample details and a list
 * of analysis code and value pairs. JsonRequired makes deserialization fail when a marked property
 * is absent from the JSON, so nearly every field here must be present; Site, Location and Product
 * are the only unmarked properties on Tank.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Fermentation
{
    public class FermentationMonitoringGetInfo
    {
        [JsonPropertyName("typeSuivi")]
        [JsonRequired]
        public FermentationMonitoringType FermentationType { get; set; }
        
        [JsonPropertyName("dateSuivi")]
        [JsonRequired]
        public System.DateOnly MonitoringDate { get; set; }

        [JsonPropertyName("cuves")]
        [JsonRequired]
        public IList<Tank> Tanks { get; set; }
    }

    public class Tank
    {
        [JsonPropertyName("code")]
        [JsonRequired]
        public string Code { get; set; }
        /// <summary>
        /// Capacity and FermentationCapacity are separate required decimals; both must be present
        /// even when they are equal.
        /// </summary>
        [JsonPropertyName("capacite")]
        [JsonRequired]
        public decimal Capacity { get; set; }
        [JsonPropertyName("capaciteFermentation")]
        [JsonRequired]
        public decimal FermentationCapacity { get; set; }

        /// <summary>
        /// Site, Location and Product may be absent and then stay null, even though their own Code
        /// and Label are required whenever the object is present.
        /// </summary>
        [JsonPropertyName("site")]
        public Site Site { get; set; }

        [JsonPropertyName("lieu")]
        public Location Location { get; set; }

        [JsonPropertyName("produit")]
        public TankProduct Product { get; set; }

        /// <summary>
        /// Sample fields are required here, while the post model leaves SampleNumber, Finished and
        /// Observations optional.
        /// </summary>
        [JsonPropertyName("numeroEchantillon")]
        [JsonRequired]
        public string SampleNumber { get; set; }

        [JsonPropertyName("heure")]
        [JsonRequired]
        public System.TimeOnly Hour { get; set; }

        [JsonPropertyName("termine")]
        [JsonRequired]
        public bool Finished { get; set; }

        [JsonPropertyName("numeroPrelevement")]
        [JsonRequired]
        public int SpecimenNumber { get; set; }

        [JsonPropertyName("observations")]
        [JsonRequired]
        public string Observations { get; set; }

        [JsonPropertyName("stade")]
        [JsonRequired]
        public string Stage { get; set; }

        /// <summary>
        /// Each analysis value is a string, so numeric results reach readers unparsed.
        /// </summary>
        [JsonPropertyName("analyses")]
        [JsonRequired]
        public IList<TankAnalysis> Analysis { get; set; }
    }

    public class Site
    {
        [JsonPropertyName("code")]
        [JsonRequired]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        [JsonRequired]
        public string Label { get; set; }
    }
    public class Location
    {
        [JsonPropertyName("code")]
        [JsonRequired]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        [JsonRequired]
        public string Label { get; set; }
    }
    public class TankProduct
    {
        [JsonPropertyName("code")]
        [JsonRequired]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        [JsonRequired]
        public string Label { get; set; }

        [JsonPropertyName("annee")]
        [JsonRequired]
        public string Year { get; set; }

        [JsonPropertyName("revendication")]
        [JsonRequired]
        public string Claim { get; set; }
    }
    public class TankAnalysis
    {
        [JsonPropertyName("code")]
        [JsonRequired]
        public string Code { get; set; }
        [JsonPropertyName("valeur")]
        [JsonRequired]
        public string Value { get; set; }
    }
}
