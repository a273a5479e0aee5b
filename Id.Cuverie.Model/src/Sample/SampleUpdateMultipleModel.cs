using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle de mise à jour d'échantillons multiples
/// </summary>
public class SampleUpdateMultipleModel
{
	/// <summary>
	/// Numéro de l'échantillon à mettre à jour
	/// </summary>
	[JsonPropertyName("numEch")]
	public string? numEch { get; set; }

	/// <summary>
	/// Valeur d'observations
	/// </summary>
	[JsonPropertyName("observationValue")]
	public string? observationValue { get; set; }

	/// <summary>
	/// Liste des échantillons modifiés
	/// </summary>
	[JsonPropertyName("samples")]
	public IList<Sample>? samples { get; set; }

	/// <summary>
	/// Ecrase l'analyse
	/// </summary>
	[JsonPropertyName("overwrite")]
	public bool overwrite { get; set; }
}
