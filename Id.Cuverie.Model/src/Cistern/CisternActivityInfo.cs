/*
 * Extends the activity key fields with a cistern code, an integer delay, a geolocated X/Y point
 * and a notification timestamp.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternActivityInfo : CisternActivityKeyInfo
{
    [JsonPropertyName("codeCiterne")]
    public string CodeCiterne { get; set; }

    [JsonPropertyName("tempsRetard")]
    public int TempsRetard { get; set; }

    /// <summary>
    /// X and Y are plain doubles, and nothing here checks their range or which axis each one holds.
    /// </summary>
    [JsonPropertyName("coordonneeGeolocX")]
    public double CoordonneeGeolocX { get; set; }

    [JsonPropertyName("coordonneeGeolocY")]
    public double CoordonneeGeolocY { get; set; }

    [JsonPropertyName("dateHeureNotification")]
    public DateTime DateHeureNotification { get; set; }
}
