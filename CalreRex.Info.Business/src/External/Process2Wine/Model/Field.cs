/*
 * Holds a field read from JSON: reference codes, section, appellation, geometry text, planted and
 * total areas, and a harvest status carried as a text enum.
 */
using Id.Common.Serialization;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
namespace CalreRex.Info.Business.External.Process2Wine.Model
{
    public class Field
    {

        /// <summary>
        /// The EnumMember values give the text form of each member for the converter named on the
        /// type, for example OUT_OF_HARVEST for OutOfHarvest.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter<HarvestStatus>))]
        public enum HarvestStatus
        {
            [EnumMember(Value = "TO_HARVEST")]
            ToHarvest,
            [EnumMember(Value = "HARVESTED")]
            Harvested,
            [EnumMember(Value = "OUT_OF_HARVEST")]
            OutOfHarvest
        }

        // REFERENCES CODE

        [JsonPropertyName("code")]
        public string? Code { get; set; }

        [JsonPropertyName("name")]
        public string? Name { get; set; }

        [JsonPropertyName("farm")]
        public string? FarmCode { get; set; }
        /// <summary>
        /// Unlike the code property beside it, this has no JsonPropertyName, so it binds under its
        /// own property name rather than the farm field.
        /// </summary>
        public string? FarmName { get; set; }

        [JsonPropertyName("townCode")]
        public string? TownCode { get; set; }
        public string? TownName { get; set; }

        [JsonPropertyName("farmerCode")]
        public string? FarmerCode { get; set; }
        public string? FarmerName { get; set; }

        [JsonPropertyName("varietalCode")]
        public string? VarietalCode { get; set; }
        public string? VarietalName { get; set; }

        /// <summary>
        /// Sector binds to the JSON key fieldSection, not to sector.
        /// </summary>
        [JsonPropertyName("fieldSection")]
        public string? Sector { get; set; }

        // APPELLATION
        [JsonPropertyName("appellationCode")]
        public string? AppellationCode { get; set; }

        [JsonPropertyName("geometry")]
        public string? Geometry { get; set; }

        // FIELD DATA COMPUTED.

        [JsonPropertyName("plantedArea")]
        public decimal? PlantedArea { get; set; }

        [JsonPropertyName("totalArea")]
        public decimal? TotalArea { get; set; }

        /// <summary>
        /// Not nullable, so when the payload omits fieldHarvestStatus the property keeps the enum
        /// default, ToHarvest, the first member.
        /// </summary>
        [JsonPropertyName("fieldHarvestStatus")]
        public HarvestStatus FieldHarvestStatus { get; set; }
    }
}
