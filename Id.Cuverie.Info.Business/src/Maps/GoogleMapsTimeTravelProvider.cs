using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Maps;

/// <summary>
/// Calcul du temps de trajet grâce à l'api Google Maps
/// </summary>
internal class GoogleMapsTimeTravelProvider : ITimeTravelProvider {

    #region Fields

    private TimeTravelSettings settings;

    #endregion

    #region Constructors

    public GoogleMapsTimeTravelProvider(TimeTravelSettings settings) {
        this.settings = settings;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Sums the duration of every element across all rows, in seconds. A single origin and
    /// destination gives one element, so the total is that trip's time. The overall status must be
    /// "OK", but per-element status is not checked here.
    /// </summary>
    public async Task<int> GetTimeTravelInSeconds(Travel travel) {
        GoogleMapsDistanceMatrix matrix = await GetTravel(travel);
        if (matrix.Status.Equals("OK")) {
            int duration = 0;
            foreach (GoogleMapsDistanceMatrixRow row in matrix.Rows) {
                foreach (GoogleMapsDistanceMatrixRowElement element in row.Elements) {
                    // Traffic-aware duration is preferred when the service returns it. Otherwise
                    // the plain duration is used, and an element with neither adds zero.
                    duration += (element.DurationInTraffic ?? element.Duration)?.Value ?? 0;
                }
            }
            return duration;
        } else {
            // Any status other than "OK" (including a missing one) is raised as a TravelException
            // carrying the service status.
            throw new TravelException("Le calcul du temps de trajet est en erreur " + matrix.Status);
        }
    }

    /// <summary>
    /// Performs the HTTP call and deserializes the raw matrix. Non-200 responses and a JSON body
    /// that deserializes to null both end in a TravelException, so a returned matrix is never null.
    /// </summary>
    public async Task<GoogleMapsDistanceMatrix> GetTravel(Travel travel) {
        string url = CreateUrl(travel);
        HttpClient client = new HttpClient();
        HttpResponseMessage? response = await client.GetAsync(url);
        if (response == null) {
            throw new TravelException("Erreur inconnue lors de l'appel à l'API Google Maps");
        }
        if (response.StatusCode == HttpStatusCode.OK) {
            string json = await response.Content.ReadAsStringAsync();
            // Property names come from the JsonPropertyName attributes, so renaming C# properties
            // does not change the expected JSON fields.
            GoogleMapsDistanceMatrix? matrix = JsonSerializer.Deserialize<GoogleMapsDistanceMatrix>(json);
            if (matrix == null) {
                throw new TravelException("Réponse invalide de l'API Google Maps " + json);
            } else {
                return matrix;
            }
        } else {
            throw new TravelException($"Calcul impossible du trajet, code {response.StatusCode}, \"{response.ReasonPhrase}\"");
        }
    }

    /// <summary>
    /// Builds the request as base + "/json?origins=lat,lng&amp;destinations=lat,lng&amp;key=...".
    /// For example, start 45.5,4.8 and end 46.1,5.2 give
    /// origins=45.5,4.8&amp;destinations=46.1,5.2.
    /// </summary>
    private string CreateUrl(Travel travel) {
        StringBuilder stringBuilder = new StringBuilder();
        if (string.IsNullOrEmpty(settings.ProviderUrl)) {
            stringBuilder.Append("https://maps.googleapis.com/maps/api/distancematrix");
        } else {
            stringBuilder.Append(settings.ProviderUrl);
        }

        // The slash test uses the configured URL, not the appended one. When no URL is configured,
        // ProviderUrl is null or empty, the test is not true, and a slash is added after the
        // default address.
        if (settings.ProviderUrl?.EndsWith("/") != true) {
            stringBuilder.Append("/");
        }

        stringBuilder.Append("json");
        // Invariant culture keeps the decimal point. A culture using a comma would produce "45,5",
        // which collides with the comma separating latitude from longitude.
        stringBuilder.Append("?origins=").Append(travel.StartPoint.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(",").Append(travel.StartPoint.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
        stringBuilder.Append("&destinations=").Append(travel.EndPoint.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append(",").Append(travel.EndPoint.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // The key is appended as stored, without URL encoding, and an absent key appends nothing
        // after "key=".
        stringBuilder.Append("&key=").Append(settings.ProviderApiKey);
        return stringBuilder.ToString();
    }

    #endregion

}

/// <summary>
/// Réponse JSON du calcul du temps de trajet
/// </summary>
internal class GoogleMapsDistanceMatrix {

    /// <summary>
    /// Status du calcul ("OK" si calcul réalisé, autre en cas d'erreur)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("status")]
    public string Status { get; set; }

    /// <summary>
    /// Adresses d'origines reconnues
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("origin_addresses")]
    public IList<string> OriginAddresses { get; set; }

    /// <summary>
    /// Adresses de destinations reconnues
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("destination_addresses")]
    public IList<string> DestinationAddresses { get; set; }
    
    /// <summary>
    /// Lignes de calcul
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("rows")]
    public IList<GoogleMapsDistanceMatrixRow> Rows { get; set; }

}

/// <summary>
/// Ligne de calcul, origine --> (destinations)
/// </summary>
internal class GoogleMapsDistanceMatrixRow {

    /// <summary>
    /// Colonnes de calcul, destination
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("elements")]
    public IList<GoogleMapsDistanceMatrixRowElement> Elements { get; set; }

}

/// <summary>
/// Colonne de calcul du temps de trajet, destination
/// </summary>
internal class GoogleMapsDistanceMatrixRowElement {

    /// <summary>
    /// Status du calcul ("OK" si calcul réalisé, autre en cas d'erreur)
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("status")]
    public string Status { get; set; }

    /// <summary>
    /// Durée du calcul sans tenir compte des réalités du trafic
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("duration")]
    public GoogleMapsDuration? Duration { get; set; }

    /// <summary>
    /// Durée du calcul en tenant compte du trafic
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("duration_in_traffic")]
    public GoogleMapsDuration? DurationInTraffic { get; set; }
    
    /// <summary>
    /// Distance du calcul
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("distance")]
    public GoogleMapsDistance? Distance { get; set; }

    /// <summary>
    /// Coût du calcul
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("fare")]
    public GoogleMapsFare? Fare{ get; set; }

}

/// <summary>
/// Durée d'un calcul de trajet
/// </summary>
internal class GoogleMapsDuration {

    /// <summary>
    /// Durée en secondes
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("value")]
    public int Value { get; set; }

    /// <summary>
    /// Durée en chaine de caractère
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("text")]
    public string Text { get; set; }

}

/// <summary>
/// Distance d'un calcul de trajet
/// </summary>
internal class GoogleMapsDistance {

    /// <summary>
    /// Distance en mètres
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("value")]
    public int Value { get; set; }

    /// <summary>
    /// Distance en chaine de caractère
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("text")]
    public string Text { get; set; }

}

/// <summary>
/// Coût d'un calcul de trajet
/// </summary>
internal class GoogleMapsFare {

    /// <summary>
    /// Devise utilisée pour le coût
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("currency")]
    public string Currency { get; set; }
    
    /// <summary>
    /// Coût du trajet
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("value")]
    public double Value { get; set; }

    /// <summary>
    /// Coût du trajet sous forme de chaine de caractère
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("text")]
    public string Text { get; set; }
    
}
