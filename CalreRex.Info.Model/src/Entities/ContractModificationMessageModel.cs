/*
 * Carries a titled message about one contract, located by third, year, company, contract number
 * and index. Every field, even the year and the number, is a string under a short key such as
 * "num" or "txt".
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class ContractModificationMessageModel
{
	[JsonPropertyName("tiers")] public string Third { get; set; }

	[JsonPropertyName("annee")] public string Year { get; set; }

	[JsonPropertyName("soc")] public string Company { get; set; }

	[JsonPropertyName("num")]
	public string ContractNumber { get; set; }

	[JsonPropertyName("ind")]
	public string ContractIndex { get; set; }

	[JsonPropertyName("txt")] public string Message { get; set; }

	[JsonPropertyName("titre")] public string Title { get; set; }
}
