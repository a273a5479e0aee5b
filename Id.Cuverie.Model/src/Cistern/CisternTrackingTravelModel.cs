/*
 * Describes a timed trip between two typed points, each with an entity type, an entity code and
 * X/Y coordinates.
 */
using System;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternTrackingTravelModel
{
    /// <summary>
    /// This nested enum is a separate type from the namespace-level TravelEntityType. It adds
    /// Cistern, which has no Description. By declaration order the values are Site 0, Tiers 1 and
    /// Cistern 2.
    /// </summary>
    public enum TravelEntityType
    {
        [Description("SIT")]
        Site,

        [Description("TIE")]
        Tiers,

        Cistern
    }

    public class TravelPoint
    {
        [JsonPropertyName("type")]
        public TravelEntityType Type { get; set; }

        [JsonPropertyName("code")]
        public string EntityCode { get; set; }

        [JsonPropertyName("positionX")]
        public double PositionX { get; set; }

        [JsonPropertyName("positionY")]
        public double PositionY { get; set; }
    }

    [JsonPropertyName("dateHeure")]
    public DateTime DateHeure { get; set; }

    [JsonPropertyName("source")]
    public TravelPoint Source { get; set; }

    [JsonPropertyName("destination")]
    public TravelPoint Destination { get; set; }
}
