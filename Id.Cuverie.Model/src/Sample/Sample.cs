using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle d'échantillon
/// </summary>
public class Sample
{
	/// <summary>
	/// Numéro de l'échantillon
	/// </summary>
	[JsonPropertyName("numEch")]
	public string? NumEch { get; set; }
	
	/// <summary>
	/// Numéro d'analyse associé
	/// </summary>
	[JsonPropertyName("numAna")]
	public string? NumAna { get; set; }
	
	/// <summary>
	/// Code de l'analyse associée
	/// </summary>
	[JsonPropertyName("codAna")]
	public string? CodAna { get; set; }
	
	/// <summary>
	/// Date de création
	/// </summary>
	[JsonPropertyName("datAna")]
	public string? DatAna { get; set; }
	
	/// <summary>
	/// Valeur associée à l'analyse demandée
	/// </summary>
	[JsonPropertyName("sampleValue")]
	public string? SampleValue { get; set; }
}
