using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle de mise à jour d'échantillon
/// </summary>
public class SampleUpdateModel
{
	/// <summary>
	/// Numéro de l'échantillon à mettre à jour
	/// </summary>
	[JsonPropertyName("numEch")]
	public string? SampleNumber { get; set; }

	/// <summary>
	/// Valeur d'observations
	/// </summary>
	[JsonPropertyName("observationValue")]
	public string? ObservationValue { get; set; }

	/// <summary>
	/// Numéro d'analyse
	/// </summary>
	[JsonPropertyName("numAna")]
	public string? AnalysisNumber { get; set; }

	/// <summary>
	/// Code de l'analyse
	/// </summary>
	[JsonPropertyName("codAna")]
	public string? Code { get; set; }

	/// <summary>
	/// Valeur
	/// </summary>
	[JsonPropertyName("sampleValue")]
	public string? Value { get; set; }

	/// <summary>
	/// Ecrase l'analyse
	/// </summary>
	[JsonPropertyName("overwrite")]
	public bool Overwrite { get; set; }
}
