using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Filtre en entrée
/// </summary>
public class TankSampleFilter
{
	/// <summary>
	/// Code de la cuve
	/// </summary>
	[JsonPropertyName("tankCode")]
	public string? TankCode { get; set; }

	/// <summary>
	/// Liste des codes de cuves
	/// </summary>
	[JsonPropertyName("cuves")]
	public IList<string>? TankCodes { get; set; }

	/// <summary>
	/// Codes des échantillons
	/// </summary>
	[JsonPropertyName("analyses")]
	public IList<string>? SampleCodes { get; set; }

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
