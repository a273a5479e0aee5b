using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Analyse dans l'échantillon
/// </summary>
public class SampleAnalysis
{
	/// <summary>
	/// Numéro de l'échantillon
	/// </summary>
	[JsonPropertyName("numEchantillon")]
	public string? NumEchantillon { get; set; }

	/// <summary>
	/// Identitiant d'échantillon
	/// </summary>
	[JsonPropertyName("idMaison")]
	public string? IdMaison { get; set; }

	/// <summary>
	/// Code séquence en mode import echantillon
	/// </summary>
	[JsonPropertyName("codeSequence")]
	public int CodeSequence { get; set; }

	/// <summary>
	/// Date de création de la donnée d'analyse
	/// </summary>
	[JsonPropertyName("dateCreation")]
	public string? DateCreation { get; set; }

	/// <summary>
	/// Préfixe d'échantillonnage utilisée pour la création de la donnée d'analyse (viticulture)
	/// </summary>
	[JsonPropertyName("prelevPrefixe")]
	public string? PrelevPrefixe { get; set; }

	/// <summary>
	/// document d'échantillonnage utilisée pour la création de la donnée d'analyse (viticulture)
	/// </summary>
	[JsonPropertyName("prelevDocument")]
	public int PrelevDocument { get; set; }

	/// <summary>
	/// Compartiment d'échantillonnage utilisée pour la création de la donnée d'analyse (viticulture)
	/// </summary>
	[JsonPropertyName("prelevCompart")]
	public string? PrelevCompart { get; set; }

	/// <summary>
	/// Code d'analyse 
	/// </summary>
	[JsonPropertyName("codeAnalyse")]
	public string? CodeAnalyse { get; set; }

	/// <summary>
	/// Valeur de cette analyse
	/// </summary>
	[JsonPropertyName("valeur")]
	public string? Valeur { get; set; }
}
