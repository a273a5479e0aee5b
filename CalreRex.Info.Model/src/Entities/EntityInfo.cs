/*
 * Base data for a third, covering names, phones, registration numbers, contacts and addresses,
 * which HarvesterInfo, PressInfo and RecipientInfo extend. A derived object is read from one flat
 * JSON object that holds these keys alongside its own. The keys here are PascalCase, unlike the
 * camelCase keys of CompanyInfo and ContactInfo, and they are matched as written by default.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class EntityInfo
{
	[JsonPropertyName("CodeEntite")]
	public string EntityCode { get; set; }

	[JsonPropertyName("Civilite")] public string Title { get; set; }

	/// <summary>
	/// Company is a list, so one entity can be tied to several companies. It is null, not empty,
	/// when the key is missing.
	/// </summary>
	[JsonPropertyName("Societe")] public List<string> Company { get; set; }

	[JsonPropertyName("Libelle")] public string Label { get; set; }

	[JsonPropertyName("LibelleReduit")]
	public string ShortLabel { get; set; }

	[JsonPropertyName("NumeroCivc")]
	public string CivcNumber { get; set; }

	/// <summary>
	/// DateOfBirth is nullable, so a missing or null date stays null instead of becoming
	/// DateOnly.MinValue.
	/// </summary>
	[JsonPropertyName("DateNaissance")]
	public DateOnly? DateOfBirth { get; set; }

	[JsonPropertyName("Email")] public string Email { get; set; }

	[JsonPropertyName("Telephone1")] public string Phone1 { get; set; }

	[JsonPropertyName("Telephone2")] public string Phone2 { get; set; }

	[JsonPropertyName("TelephonePortable")]
	public string Cellphone { get; set; }

	[JsonPropertyName("Fax")] public string Fax { get; set; }

	[JsonPropertyName("Tva")] public string Vat { get; set; }

	[JsonPropertyName("Siret")] public string Siret { get; set; }

	[JsonPropertyName("Evv")] public string Evv { get; set; }

	[JsonPropertyName("CodePostal")]
	public string PostalCode { get; set; }

	[JsonPropertyName("Ville")] public string Town { get; set; }

	[JsonPropertyName("CommuneDeclaration")]
	public string DeclarationTown { get; set; }

	[JsonPropertyName("CodeSolrinex")] public string SolrinexCode { get; set; }

	[JsonPropertyName("CodeGfa")] public string GfaCode { get; set; }

	[JsonPropertyName("CodeExterne")]
	public string ExternalCode { get; set; }

	[JsonPropertyName("Contacts")]
	public IList<ContactInfo> Contacts { get; set; }

	/// <summary>
	/// HomeAddress and BillingAddress are single objects, and any further addresses go in
	/// OtherAddresses. Each stays null when its key is absent.
	/// </summary>
	[JsonPropertyName("AdresseDomicile")]
	public AddressInfo HomeAddress { get; set; }

	[JsonPropertyName("AdresseFacturation")]
	public AddressInfo BillingAddress { get; set; }

	[JsonPropertyName("AdressesCpl")]
	public List<AddressInfo> OtherAddresses { get; set; }
}
