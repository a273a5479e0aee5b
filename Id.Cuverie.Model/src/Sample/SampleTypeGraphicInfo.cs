using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Informations sur les réglages de l'analyse pour la graphique de dégustation
/// </summary>
public class SampleTypeGraphicInfo
{
	/// <summary>
	/// Valeur minimale de l'analyse pour le graphique
	/// </summary>
	[JsonPropertyName("minimum")]
	public double MinimumValue { get; set; }

	/// <summary>
	/// Valeur maximale de l'analyse pour le graphique
	/// </summary>
	[JsonPropertyName("maximum")]
	public double MaximumValue { get; set; }

	/// <summary>
	/// Code de la couleur à associer à la ligne de l'analyse sur le graphique
	/// </summary>
	[JsonPropertyName("couleur")]
	public double Color { get; set; }
}
