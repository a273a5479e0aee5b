using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information sur un type d'analyse d'échantillonnage
/// </summary>
public class SampleTypeInfo
{
	/// <summary>
	/// Code du type d'analyse
	/// </summary>
	[JsonPropertyName("code")]
	public string? Code { get; set; }

	/// <summary>
	/// Libellé de l'analyse
	/// </summary>
	[JsonPropertyName("libelle")]
	public string? Label { get; set; }

	/// <summary>
	/// Libellé réduit de l'analyse
	/// </summary>
	[JsonPropertyName("libelleReduit")]
	public string? ShortLabel { get; set; }

	/// <summary>
	/// Unité de l'analyse
	/// </summary>
	[JsonPropertyName("unite")]
	public string? Unit { get; set; }

	/// <summary>
	/// Type d'analyse (valeur ou règle)
	/// </summary>
	[JsonPropertyName("type")]
	public AnalysisType Type { get; set; }

	/// <summary>
	/// Contraintes de valeur mathématiques
	/// </summary>
	[JsonPropertyName("contraintes")]
	public SampleTypeConstraintInfo? Constraints { get; set; }

	/// <summary>
	/// Réglages graphiques de l'analyse
	/// </summary>
	[JsonPropertyName("graphique")]
	public SampleTypeGraphicInfo? GraphicSettings { get; set; }

	/// <summary>
	/// Réglages d'anomalies de l'analyse
	/// </summary>
	[JsonPropertyName("anomaly")]
	public SampleTypeAnomalyInfo? AnomalySettings { get; set; }

	/// <summary>
	/// Indique si la ligne est à ACTIF
	/// </summary>
	[JsonPropertyName("actif")]
	public bool ActiveData { get; set; }

	/// <summary>
	/// Ordre à utiliser pour l'affichage des données du lot
	/// </summary>
	[JsonPropertyName("ordre")]
	public string? Order { get; set; }
}
