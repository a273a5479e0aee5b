using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Filtre en entrée
/// </summary>
public class SampleFilter
{
	/// <summary>
	/// Code de la cuve
	/// </summary>
	[JsonPropertyName("tankCode")]
	public string? TankCode { get; set; }

	/// <summary>
	/// Liste des cuves séparées par des points virgules
	/// </summary>
	[JsonPropertyName("tanks")]
	public string? Tanks { get; set; }

	/// <summary>
	/// Code de l'échantillon
	/// </summary>
	[JsonPropertyName("sampleCode")]
	public string? SampleCode { get; set; }

	/// <summary>
	/// Date de début
	/// </summary>
	[JsonPropertyName("dateDebut")]
	public DateTime? StartDate { get; set; }

	/// <summary>
	/// Date de fin
	/// </summary>
	[JsonPropertyName("dateFin")]
	public DateTime? EndDate { get; set; }
}
