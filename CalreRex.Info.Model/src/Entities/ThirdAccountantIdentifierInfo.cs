/*
 * Accounting identity of a third party: its code, type, counter, identifier, label, company and
 * billing model, each mapped to a French JSON key. A missing compteur key leaves Counter at 0.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

public class ThirdAccountantIdentifierInfo
{
	[JsonPropertyName("codeTiers")]
	public string ThirdCode { get; set; }

	[JsonPropertyName("typeTiers")]
	public string ThirdType { get; set; }

	[JsonPropertyName("compteur")]
	public int Counter { get; set; }

	[JsonPropertyName("identifiant")]
	public string Identifier { get; set; }

	[JsonPropertyName("libelle")]
	public string Label { get; set; }

	[JsonPropertyName("societe")]
	public string Company { get; set; }
	
	[JsonPropertyName("modeleFacturation")]
	public string BillingModel { get; set; }
}
