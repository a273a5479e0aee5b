/*
 * One position report for a driver and cistern, with a timestamp, X and Y coordinates, and a
 * destination site code.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternTrackingSubmitInfo
{
    [JsonPropertyName("codeChauffeur")]
    public string CodeChauffeur { get; set; }

    [JsonPropertyName("codeCiterne")]
    public string CodeCiterne { get; set; }

    /// <summary>
    /// Left at DateTime.MinValue when the JSON omits "dateHeure", so a missing time is not null.
    /// </summary>
    [JsonPropertyName("dateHeure")]
    public DateTime DateHeure { get; set; }

    [JsonPropertyName("positionX")]
    public double PositionX { get; set; }

    [JsonPropertyName("positionY")]
    public double PositionY { get; set; }

    [JsonPropertyName("siteDestination")]
    public string SiteDestination { get; set; }
}
