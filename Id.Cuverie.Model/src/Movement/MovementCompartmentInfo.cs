/*
 * Describes one compartment entry of a movement operation, keyed by movement and operation
 * numbers, with its origin and product attributes as strings and its amounts as decimals.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MovementCompartmentInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    [JsonPropertyName("numeroOperation")]
    public string OperationNumber { get; set; }

    [JsonPropertyName("groupagePressoir")]
    public string PressGrouping { get; set; }

    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    [JsonPropertyName("cru")]
    public string Vineyard { get; set; }

    [JsonPropertyName("cepage")]
    public string GrapeVariety { get; set; }

    [JsonPropertyName("typeFraction")]
    public string FractionType { get; set; }

    [JsonPropertyName("appellation")]
    public string Appellation { get; set; }

    [JsonPropertyName("origine")]
    public string Origin { get; set; }

    /// <summary>
    /// The year is a string, so no numeric range is enforced on it.
    /// </summary>
    [JsonPropertyName("annee")]
    public string ProductYear { get; set; }

    [JsonPropertyName("numeroMarc")]
    public string MarcNumber { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("numeroParcelle")]
    public string ParcelNumber { get; set; }

    [JsonPropertyName("numeroLot")]
    public string BatchNumber { get; set; }

    [JsonPropertyName("societe")]
    public string Company { get; set; }

    /// <summary>
    /// Kilos and Volume are non-nullable decimals: a payload that omits either binds to 0, which
    /// cannot be told apart from a real zero.
    /// </summary>
    [JsonPropertyName("kilos")]
    public decimal Kilos { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }
}
