/*
 * Full cistern record: identifiers, the driver and carrier, category and status flags, empty
 * weight, capacities, a password, a beacon, a GUID string and its compartments. Most properties
 * use English or French names that differ from their JSON keys, so the JsonPropertyName values set
 * the wire format.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Cistern;

public class CisternInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("immat")]
    public string Immatriculation { get; set; }

    [JsonPropertyName("numeroPlan")]
    public string NumeroPlanChargement { get; set; }

    /// <summary>
    /// The JSON key is spelled "chauffer", and clients must send and read exactly that spelling.
    /// </summary>
    [JsonPropertyName("chauffer")]
    public string Chauffeur { get; set; }

    [JsonPropertyName("transporteur")]
    public string Transporteur { get; set; }

    [JsonPropertyName("categorie")]
    public string Categorie { get; set; }

    [JsonPropertyName("gabaritPlateau")]
    public string GabaritPlateau { get; set; }

    [JsonPropertyName("codeExterne")]
    public string CodeExterne { get; set; }

    [JsonPropertyName("active")]
    public bool Active { get; set; }

    [JsonPropertyName("fictive")]
    public bool Fictive { get; set; }

    [JsonPropertyName("avecPompe")]
    public bool AvecPompe { get; set; }

    [JsonPropertyName("tourneAujourdhui")]
    public bool TourneAujourdhui { get; set; }

    [JsonPropertyName("poidsVide")]
    public int PoidsVide { get; set; }

    /// <summary>
    /// The hectolitre capacity is a double, while the marc capacity below it is a short, so it can
    /// hold at most 32767.
    /// </summary>
    [JsonPropertyName("capaciteHl")]
    public double CapaciteHl { get; set; }

    [JsonPropertyName("capaciteMarcs")]
    public short CapaciteMarcs { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("motPasse")]
    [JsonWriteOnly]
    public string Password { get; set; }

    [JsonPropertyName("balise")]
    public string Balise { get; set; }

    /// <summary>
    /// This key starts with an uppercase letter, unlike the others. System.Text.Json matches names
    /// case-sensitively by default, so senders must use this exact casing.
    /// </summary>
    [JsonPropertyName("GuidCiterne")]
    public string GuidCiterne { get; set; }

    [JsonPropertyName("compartiments")]
    public IList<CisternCompartmentInfo> Compartiments { get; set; }
}
