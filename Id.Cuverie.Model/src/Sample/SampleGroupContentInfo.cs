using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Contenu d'un groupe d'analyse d'échantillonnage
/// </summary>
public class SampleGroupContentInfo
{
	/// <summary>
	/// Code du type d'analyse d'échantillonnage
	/// </summary>
	[JsonPropertyName("code")]
	public string? Code { get; set; }

	/// <summary>
	/// Numéro d'ordre de l'analyse dans le graphique de dégustation
	/// </summary>
	[JsonPropertyName("graphique")]
	public short Graphic { get; set; }

	/// <summary>
	/// Indique si l'analyse est obligatoire dans le groupe
	/// </summary>
	[JsonPropertyName("obligatoire")]
	public bool Mandatory { get; set; }
}
