using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle détaillé d'un échantillon
/// </summary>
public class SampleDetail
{
	/// <summary>
	/// Numéro de l'échantillon
	/// </summary>
	[JsonPropertyName("numEch")]
	public string? NumEch { get; set; }

	/// <summary>
	/// Code de l'analyse
	/// </summary>
	[JsonPropertyName("codAna")]
	public string? CodAna { get; set; }

	/// <summary>
	/// Libellé réduit de l'analyse
	/// </summary>
	[JsonPropertyName("libRedAna")]
	public string? LibRedAna { get; set; }

	/// <summary>
	/// Code de l'unité de l'analyse
	/// </summary>
	[JsonPropertyName("unitAna")]
	public string? UnitAna { get; set; }

	/// <summary>
	/// Valeur de la donnée de l'échantillon
	/// </summary> 
	[JsonPropertyName("sampleValue")]
	public string? SampleValue { get; set; }

	/// <summary>
	/// Valeur texte associée à la donnée
	/// </summary>
	[JsonPropertyName("sampleTxtValue")]
	public string? SampleTxtValue { get; set; }

	/// <summary>
	/// Code du critère qualitatif regroupant l'analyse
	/// </summary>
	[JsonPropertyName("regroupCode")]
	public string? RegroupCode { get; set; }

	/// <summary>
	/// Date de création de la donnée
	/// </summary> 
	[JsonPropertyName("datAna")]
	public string? DatAna { get; set; }

	/// <summary>
	/// Heure de création de la donnée
	/// </summary> 
	[JsonPropertyName("heuAna")]
	public string? HeuAna { get; set; }

	/// <summary>
	/// Date + heure de création de la donnée ISO 8601  yyyy-MM-ddTHH:mm:ss.sssZ
	/// </summary> 
	[JsonPropertyName("dateTimeIso")]
	public string? DateTimeIso { get; set; }

	/// <summary>
	/// Code du groupe d'analyse
	/// </summary> 
	[JsonPropertyName("anaGroup")]
	public string? AnaGroup { get; set; }

	/// <summary>
	/// Volume de cuve
	/// </summary>
	[JsonPropertyName("tankVolume")]
	public double TankVolume { get; set; }
}
