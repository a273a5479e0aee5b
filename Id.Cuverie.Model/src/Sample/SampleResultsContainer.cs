using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Réponse de l'API pour l'échantillonnage
/// </summary>
public class SampleResultsContainer
{
	/// <summary>
	/// Date + heure de création du container ISO 8601  yyyy-MM-ddTHH:mm:ss.sssZ
	/// </summary>
	[JsonPropertyName("dateTimeIso")]
	public string? DateTimeIso { get; set; }

	/// <summary>
	/// Liste des cuves
	/// </summary>
	[JsonPropertyName("tanks")]
	public IList<SampleResults>? Tanks { get; set; }
}
