using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Criteria for finding pallet batches. Every field is nullable, so a null field applies no
/// restriction.
/// </summary>
public class BatchPalettesFilter
{
	/// <summary>
	/// Année.
	/// </summary>
	[JsonPropertyName("annee")]
	public string? Year { get; set; }

	/// <summary>
	/// Kept as a free string; no set of accepted values is declared here.
	/// </summary>
	[JsonPropertyName("position")]
	public string? Position { get; set; }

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

	/// <summary>
	/// Utilisateur créateur.
	/// </summary>
	[JsonPropertyName("createur")]
	public string? CreatorUser { get; set; }

	/// <summary>
	/// Date de création.
	/// </summary>
	[JsonPropertyName("dateCreation")]
	public DateTime? CreationDate { get; set; }

	/// <summary>
	/// Critères portant sur l'expédition.
	/// </summary>
	[JsonPropertyName("expedition")]
	public BatchPalettesExpeditionFilter? Expedition { get; set; }
}
