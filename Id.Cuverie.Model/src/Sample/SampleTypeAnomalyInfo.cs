using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information sur les réglages d'une anomalie d'échantillon
/// </summary>
public class SampleTypeAnomalyInfo
{
	/// <summary>
	/// Code de l'action associée à l'anomalie
	/// </summary>
	[JsonPropertyName("action")]
	public int Action { get; set; }

	/// <summary>
	/// Message d'anomalie associé
	/// </summary>
	[JsonPropertyName("message")]
	public string? Message { get; set; }
}
