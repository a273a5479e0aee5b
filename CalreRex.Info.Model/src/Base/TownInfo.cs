using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Info object class for towns
    /// </summary>
    public class TownInfo
    {
        /// <summary>
        /// Object code. Should be unique.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Object label
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        /// <summary>
        /// Object short label
        /// </summary>
        [JsonPropertyName("libelleReduit")]
        public string ShortLabel { get; set; }

        /// <summary>
        /// Insee number
        /// </summary>
        [JsonPropertyName("numInsee")]
        public string InseeNumber { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        [JsonPropertyName("pays")]
        public string Counter { get; set; }

        /// <summary>
        /// White percent
        /// </summary>
        [JsonPropertyName("echelleBlanc")]
        public int WhitePercent { get; set; }

        /// <summary>
        /// Black percent
        /// </summary>
        [JsonPropertyName("echelleNoir")]
        public int BlackPercent { get; set; }

        /// <summary>
        /// Default product
        /// </summary>
        [JsonPropertyName("produitDefaut")]
        public string DefaultProduct { get; set; }

        /// <summary>
        /// Vintage group
        /// </summary>
        [JsonPropertyName("regroupementCru")]
        public string VintageGroup { get; set; }

        /// <summary>
        /// White region
        /// </summary>
        [JsonPropertyName("regionBlanc")]
        public string WhiteRegion { get; set; }

        /// <summary>
        /// Black region
        /// </summary>
        [JsonPropertyName("regionNoir")]
        public string BlackRegion { get; set; }

        /// <summary>
        /// Vintage town type
        /// </summary>
        [JsonPropertyName("typeCruCommune")]
        public string VintageTownType { get; set; }

        /// <summary>
        /// Active flag
        /// </summary>
        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        /// <summary>
        /// Object order
        /// </summary>
        [JsonPropertyName("ordre")]
        public long Order { get; set; }

        /// <summary>
        /// Trace for creation of the element in database
        /// </summary>
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        /// <summary>
        /// Trace for the last modification of the element in database
        /// </summary>
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }


        /// <summary>
        /// Yearly data
        /// </summary>
        [JsonPropertyName("donneesAnnee")]
        public IList<TownAdditionalYearlyDataInfo> YearlyData { get; set; }
    }
    /// <summary>
    /// Per-year data for a town, keyed by Year as a string; the JSON name "donneesAnnee" is reused
    /// at two levels.
    /// </summary>
    public class TownAdditionalYearlyDataInfo
    {
        [JsonPropertyName("annee")]
        public string Year { get; set; }
        [JsonPropertyName("donneesCepage")]
        public IList<TownGrapeVarietyDataInfo> GrapeVarietyData { get; set; }
        /// <summary>
        /// Same JSON name as TownInfo.YearlyData but a different shape: a single object here, a
        /// list on the town.
        /// </summary>
        [JsonPropertyName("donneesAnnee")]
        public TownYearlyDataInfo YearlyData { get; set; }
    }
    /// <summary>
    /// Per grape variety overrides of a town's default product and vintage group for one year.
    /// </summary>
    public class TownGrapeVarietyDataInfo
    {
        [JsonPropertyName("cepage")]
        public string GrapeVariety { get; set; }
        [JsonPropertyName("produitDefaut")]
        public string DefaultProduct { get; set; }
        [JsonPropertyName("regroupementCru")]
        public string VintageGroup { get; set; }
        /// <summary>
        /// DAP code can be given per grape variety here and per year in TownYearlyDataInfo.
        /// </summary>
        [JsonPropertyName("codeDap")]
        public string DapCode { get; set; }
    }
    /// <summary>
    /// Year-level data for a town that does not depend on grape variety.
    /// </summary>
    public class TownYearlyDataInfo
    {
        [JsonPropertyName("codeDap")]
        public string DapCode { get; set; }
    }
}
