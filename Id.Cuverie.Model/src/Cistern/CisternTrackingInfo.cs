/*
 * Adds a cistern code and a timestamp to the endpoints, coordinates and travel time inherited from
 * TravelResultInfo.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternTrackingInfo : TravelResultInfo
{
    [JsonPropertyName("codeCiterne")]
    public string CodeCiterne { get; set; }

    [JsonPropertyName("dateHeure")]
    public DateTime DateHeure { get; set; }
}
