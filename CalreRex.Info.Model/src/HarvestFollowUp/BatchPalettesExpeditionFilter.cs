using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Shipment criteria nested under a batch filter; its center codes are separate from the batch's
/// own.
/// </summary>
public class BatchPalettesExpeditionFilter
{
	/// <summary>
	/// Utilisateur expéditeur.
	/// </summary>
	[JsonPropertyName("expediteur")]
	public string? SenderUser { get; set; }

	/// <summary>
	/// Éléments expédiés entre 2 dates.
	/// </summary>
	[JsonPropertyName("datesExpedition")]
	public Tuple<DateTime?, DateTime?>? ExpeditionDates { get; set; }

	/// <summary>
	/// Code centre de départ.
	/// </summary>
	[JsonPropertyName("centreDepart")]
	public string? DepartureCenter { get; set; }

	/// <summary>
	/// Code centre d'arrivée.
	/// </summary>
	[JsonPropertyName("centreArrivee")]
	public string? ArrivalCenter { get; set; }
}
