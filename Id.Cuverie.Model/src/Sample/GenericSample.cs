using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Représente un échantillonnage générique, attaché à tout contenu
/// </summary>
public class GenericSample
{
	/// <summary>
	/// Identifiant de l'échantillon (unique)
	/// </summary>
	[JsonPropertyName("numEch")]
	public string? NumEch { get; set; }

	/// <summary>
	/// Code de l'analyse associée
	/// </summary>
	[JsonPropertyName("codAna")]
	public string? CodAna { get; set; }

	/// <summary>
	/// Valeur de l'échantillonnage
	/// </summary>
	[JsonPropertyName("sampleValue")]
	public string? SampleValue { get; set; }

	/// <summary>
	/// Code du goupre d'analyse associé
	/// </summary>
	[JsonPropertyName("anaGrp")]
	public string? AnaGrp { get; set; }

	/// <summary>
	/// Date de création
	/// </summary>
	[JsonPropertyName("datAna")]
	public DateTime DatAna { get; set; }

	/// <summary>
	/// Code de la cuve associée
	/// </summary>
	[JsonPropertyName("cuvAna")]
	public string? CuvAna { get; set; }

	/// <summary>
	/// Nom de la classe de contenu associée
	/// </summary>
	[JsonPropertyName("statut")]
	public string? Statut { get; set; }

	/// <summary>
	/// Code du produit associé
	/// </summary>
	[JsonPropertyName("numFic")]
	public string? NumFic { get; set; }
}
