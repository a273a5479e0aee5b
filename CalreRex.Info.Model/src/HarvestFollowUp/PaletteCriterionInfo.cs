/*
 * Holds one quality criterion and its value for a palette; the identifier, the header identifier
 * and the palette identifier carry JsonReadOnly, while Criterion and Value do not.
 */
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteCriterionInfo
{
	[JsonPropertyName("identifiant")]
	[JsonReadOnly]
	public string? Identifier { get; set; }

	[JsonPropertyName("identifiantEntete")]
	[JsonReadOnly]
	public string? HeaderIdentifier { get; set; }

	[JsonPropertyName("identifiantPalette")]
	[JsonReadOnly]
	public string? PaletteIdentifier { get; set; }

	/// <summary>
	/// Critère de qualité.
	/// </summary>
	[JsonPropertyName("critere")]
	public string? Criterion { get; set; }

	/// <summary>
	/// Valeur du critère.
	/// </summary>
	[JsonPropertyName("valeur")]
	public string? Value { get; set; }
}
