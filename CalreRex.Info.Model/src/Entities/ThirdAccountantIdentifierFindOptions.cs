/*
 * Holds a third code under "tiers", with a model and a company that are annotated nullable and may
 * be left null.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class ThirdAccountantIdentifierFindOptions
{
	[JsonPropertyName("tiers")]
	public string ThirdCode { get; set; }

	[JsonPropertyName("modele")]
	public string? Model { get; set; }

	[JsonPropertyName("societe")]
	public string? Company { get; set; }
}
