/*
 * Extends PaletteHeaderInfo with an identifier and tracking state: the current state, the centers
 * and vehicles, the last sending and receipt, and the action list. The inherited Clone returns a
 * PaletteInfo because MemberwiseClone keeps the runtime type, and the copy shares the same Actions
 * list.
 */
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteInfo : PaletteHeaderInfo, ICloneable
{
	/// <summary>
	/// State of a weighed palette.
	/// </summary>
	public const string StatusWeighing = "PES";

	/// <summary>
	/// Unlike the members below, this carries no JsonReadOnly.
	/// </summary>
	[JsonPropertyName("identifiant")]
	public string? Identifier { get; set; }

	[JsonPropertyName("etatCourant")]
	[JsonReadOnly]
	public string? CurrentState { get; set; }

	[JsonPropertyName("centreDepart")]
	[JsonReadOnly]
	public string? DepartureCenter { get; set; }

	[JsonPropertyName("centreArrivee")]
	[JsonReadOnly]
	public string? ArrivalCenter { get; set; }

	[JsonPropertyName("vehiculeCourant")]
	[JsonReadOnly]
	public string? CurrentVehicle { get; set; }

	[JsonPropertyName("dernierVehicule")]
	[JsonReadOnly]
	public string? LastUsedVehicle { get; set; }

	[JsonPropertyName("dernierEnvoi")]
	[JsonReadOnly]
	public DateTime? LastSending { get; set; }

	[JsonPropertyName("derniereReception")]
	[JsonReadOnly]
	public DateTime? LastReceipt { get; set; }

	[JsonPropertyName("actions")]
	[JsonReadOnly]
	public IList<PaletteActionInfo>? Actions { get; set; }

	/// <summary>
	/// JsonIgnore keeps Modified out of JSON in both directions, so it lives only in memory.
	/// </summary>
	[JsonIgnore]
	public bool Modified { get; set; }
}
