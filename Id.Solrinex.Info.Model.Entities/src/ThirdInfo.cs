/*
 * Holds the main record of a third party for JSON exchange, from identity and address fields
 * through legal and registration numbers to custom fields and audit traces. JsonPropertyName binds
 * each property to its JSON key, so C# names can change freely while the attribute strings fix the
 * wire format. FullThirdInfo inherits every key from here, and ThirdPatch carries an instance
 * under its tiers key.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class ThirdInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }
    [JsonPropertyName("civilite")]
    public string Title { get; set; }
    [JsonPropertyName("nom")]
    public string Name { get; set; }
    [JsonPropertyName("nomReduit")]
    public string ShortName { get; set; }
    [JsonPropertyName("attentionDe")]
    public string AttentionOf { get; set; }
    [JsonPropertyName("nomJeuneFille")]
    public string MaidenName { get; set; }
    /// <summary>
    /// Nullable flags and numbers in this class read as null when the key is absent or null, so a
    /// consumer can tell an unsent value from false or zero.
    /// </summary>
    [JsonPropertyName("prospect")]
    public bool? Prospect { get; set; }
    [JsonPropertyName("avecPhoto")]
    public bool? WithPhoto { get; set; }
    [JsonPropertyName("fichierPhoto")]
    public string PhotoFile { get; set; }
    [JsonPropertyName("categorie")]
    public string Category { get; set; }
    [JsonPropertyName("secteur")]
    public string Sector { get; set; }
    /// <summary>
    /// These address and phone keys match the ones in AddressInfo, so the third party's own address
    /// uses the same JSON names as its extra addresses.
    /// </summary>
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
    [JsonPropertyName("siret")]
    public string SiretNumber { get; set; }
    [JsonPropertyName("siren")]
    public string SirenNumber { get; set; }
    [JsonPropertyName("codeAPE")]
    public string ApeCode { get; set; }
    [JsonPropertyName("numeroTVA")]
    public string VatNumber { get; set; }
    [JsonPropertyName("accise")]
    public string ExciseNumber { get; set; }
    [JsonPropertyName("numeroCarte")]
    public string CardNumber { get; set; }
    [JsonPropertyName("ean13")]
    public string Ean13 { get; set; }
    [JsonPropertyName("codeRecoltant")]
    public string HarvesterCode { get; set; }
    [JsonPropertyName("numeroExploitant")]
    public string FarmerNumber { get; set; }
    /// <summary>
    /// System.Text.Json reads these dates from ISO 8601 strings, and a value in another format
    /// makes deserialization fail.
    /// </summary>
    [JsonPropertyName("dateNaissance")]
    public DateTime? DateOfBirth { get; set; }
    [JsonPropertyName("dateEntree")]
    public DateTime? DateOfEntry { get; set; }
    [JsonPropertyName("dateSortie")]
    public DateTime? ReleaseDate { get; set; }
    [JsonPropertyName("particularite1")]
    public string CustomData1 { get; set; }
    [JsonPropertyName("particularite2")]
    public string CustomData2 { get; set; }
    [JsonPropertyName("particularite3")]
    public string CustomData3 { get; set; }
    [JsonPropertyName("particularite4")]
    public string CustomData4 { get; set; }
    [JsonPropertyName("particularite5")]
    public string CustomData5 { get; set; }
    [JsonPropertyName("particularite6")]
    public string CustomData6 { get; set; }
    [JsonPropertyName("particularite7")]
    public string CustomData7 { get; set; }
    [JsonPropertyName("particularite8")]
    public string CustomData8 { get; set; }
    [JsonPropertyName("particularite9")]
    public string CustomData9 { get; set; }
    [JsonPropertyName("particularite10")]
    public string CustomData10 { get; set; }
    /// <summary>
    /// Latitude and Longitude are stored as long, so the JSON must send whole numbers, and a
    /// fractional value fails to deserialize.
    /// </summary>
    [JsonPropertyName("latitude")]
    public long? Latitude { get; set; }
    [JsonPropertyName("longitude")]
    public long? Longitude { get; set; }
    [JsonPropertyName("codeExterne")]
    public string ExternCode { get; set; }
    [JsonPropertyName("actif")]
    public bool? ActiveData { get; set; }
    /// <summary>
    /// Because this is uint?, a negative JSON number fails to deserialize, and null means no order
    /// was given.
    /// </summary>
    [JsonPropertyName("ordre")]
    public uint? Order { get; set; }
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
    /// <summary>
    /// Among these entities only ThirdInfo has a deletion trace; the address, contact and company
    /// records carry just creation and modification traces.
    /// </summary>
    [JsonPropertyName("traceSuppression")]
    public string DeletionTrace { get; set; }
    /// <summary>
    /// This is a DateTime timestamp, separate from ModificationTrace above, which is a string.
    /// </summary>
    [JsonPropertyName("tsModification")]
    public DateTime? Modification { get; set; }
}
