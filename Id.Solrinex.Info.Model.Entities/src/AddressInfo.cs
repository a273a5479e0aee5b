/*
 * Holds one address record of a third party for JSON exchange. JsonPropertyName binds each C#
 * property to its JSON key, so the attribute strings fix the wire format. It is used both as an
 * item of FullThirdInfo.Addressess and as the payload of address patches in ThirdPatch.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class AddressInfo
{
    [JsonPropertyName("numero")]
    public string Number { get; set; }
    [JsonPropertyName("type")]
    public string AddressType { get; set; }
    [JsonPropertyName("adresse1")]
    public string Address1 { get; set; }
    [JsonPropertyName("adresse2")]
    public string Address2 { get; set; }
    [JsonPropertyName("adresse3")]
    public string Address3 { get; set; }
    [JsonPropertyName("numInsee")]
    public string InseeNumber { get; set; }
    [JsonPropertyName("codePostal")]
    public string PostalCode { get; set; }
    [JsonPropertyName("ville")]
    public string Town { get; set; }
    [JsonPropertyName("codePays")]
    public string Country { get; set; }
    [JsonPropertyName("portable")]
    public string Cellphone { get; set; }
    [JsonPropertyName("telephone1")]
    public string Phone1 { get; set; }
    [JsonPropertyName("telephone2")]
    public string Phone2 { get; set; }
    [JsonPropertyName("fax")]
    public string Fax { get; set; }
    [JsonPropertyName("email")]
    public string Email { get; set; }
    /// <summary>
    /// This is nullable, so a missing or null JSON value stays null instead of becoming false,
    /// letting a reader tell an unset flag from an explicit false.
    /// </summary>
    [JsonPropertyName("actif")]
    public bool? ActiveData { get; set; }
    /// <summary>
    /// Because this is uint?, a negative JSON number fails to deserialize, and null means no order
    /// was sent.
    /// </summary>
    [JsonPropertyName("ordre")]
    public uint? Order { get; set; }
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
}
