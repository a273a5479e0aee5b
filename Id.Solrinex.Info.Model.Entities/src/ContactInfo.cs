/*
 * Holds one contact person of a third party for JSON exchange. It is used both as an item of
 * FullThirdInfo.Contacts and as the payload of contact patches in ThirdPatch, so renaming a key
 * here changes both payloads.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class ContactInfo
{
    [JsonPropertyName("numero")]
    public string Number { get; set; }
    [JsonPropertyName("civilite")]
    public string Title { get; set; }
    [JsonPropertyName("nom")]
    public string Name { get; set; }
    /// <summary>
    /// WithPhoto is nullable, like ActiveData and Order below, so an omitted key deserializes to
    /// null rather than false or zero.
    /// </summary>
    [JsonPropertyName("avecPhoto")]
    public bool? WithPhoto { get; set; }
    [JsonPropertyName("fichierPhoto")]
    public string PhotoFile { get; set; }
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
    [JsonPropertyName("fonction")]
    public string Function { get; set; }
    [JsonPropertyName("service")]
    public string Service { get; set; }
    [JsonPropertyName("actif")]
    public bool? ActiveData { get; set; }
    [JsonPropertyName("ordre")]
    public uint? Order { get; set; }
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
}
