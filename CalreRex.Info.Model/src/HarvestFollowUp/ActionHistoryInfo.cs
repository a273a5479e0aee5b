/*
 * Carries one palette or batch action history entry over JSON, French keys mapped to English
 * members; Batch compares by year, center and number through the Equals of GrapeBatchIdentifier,
 * not by reference.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class ActionHistoryInfo
{
	/// <summary>
	/// Numéro de lot.
	/// </summary>
	[JsonPropertyName("lot")]
	public GrapeBatchIdentifier? Batch { get; set; }

	[JsonPropertyName("palette")]
	public string? PaletteIdentifier { get; set; }

	[JsonPropertyName("utilisateur")]
	public string? User { get; set; }

	[JsonPropertyName("instant")]
	public DateTime ActionIntant { get; set; }

	[JsonPropertyName("type")]
	public PaletteBatchActionType ActionType { get; set; }

	/// <summary>
	/// Poids en Kg.
	/// </summary>
	[JsonPropertyName("kilos")]
	public decimal Kilos { get; set; }

	/// <summary>
	/// A ushort keeps the dock line between 0 and 65535, so a JSON number outside that range fails
	/// deserialization.
	/// </summary>
	[JsonPropertyName("travee")]
	public ushort DockLine { get; set; }

	[JsonPropertyName("centreDest")]
	public string? DestinationCenter { get; set; }

	/// <summary>
	/// Numéro de lot destinataire.
	/// </summary>
	[JsonPropertyName("lotDest")]
	public string? DestinationBatch { get; set; }
}
