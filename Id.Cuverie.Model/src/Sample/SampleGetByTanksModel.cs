using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Model de filtre pour récupérer les derniers échantillons via les codes de cuves
/// </summary>
public class SampleGetByTanksModel
{
	/// <summary>
	/// Liste des cuves
	/// </summary>
	[JsonPropertyName("tanks")]
	public IList<string>? Tanks { get; set; }
}
