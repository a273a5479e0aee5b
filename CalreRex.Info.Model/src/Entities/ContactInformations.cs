/*
 * Holds a postal address with phones, email and fax as JSON-mapped strings, using the same keys as
 * the address part of CompanyInfo.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class ContactInformations
{
	[JsonPropertyName("adresse1")] public string Address1 { get; set; }

	[JsonPropertyName("adresse2")] public string Address2 { get; set; }

	[JsonPropertyName("adresse3")] public string Address3 { get; set; }

	/// <summary>
	/// PostalCode is a string, so a leading zero survives a round trip.
	/// </summary>
	[JsonPropertyName("codePostal")] public string PostalCode { get; set; }

	[JsonPropertyName("ville")] public string Town { get; set; }

	[JsonPropertyName("pays")] public string Country { get; set; }

	[JsonPropertyName("telephone1")] public string Phone1 { get; set; }

	[JsonPropertyName("telephone2")] public string Phone2 { get; set; }

	[JsonPropertyName("email")] public string Email { get; set; }

	[JsonPropertyName("portable")] public string Cellphone { get; set; }

	[JsonPropertyName("fax")] public string Fax { get; set; }
}
