/*
 * Contract: the BaseIdentifier members plus its year, kept as a string under annee.
 */
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class Contract : BaseIdentifier
{
	[JsonPropertyName("annee")]
	public string Year { get; set; }
}
