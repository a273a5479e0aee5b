using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Batch header; year and center together with the number form a GrapeBatchIdentifier.
/// </summary>
public class BatchPalettesHeaderInfo
{
	/// <summary>
	/// Année.
	/// </summary>
	[JsonPropertyName("annee")]
	public string? Year { get; set; }

	/// <summary>
	/// Code centre.
	/// </summary>
	[JsonPropertyName("centre")]
	public string? Center { get; set; }
}
