using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information sur un groupe d'analyse d'échantillonnage
/// </summary>
public class SampleGroupInfo
{
	/// <summary>
	/// Code du groupe
	/// </summary>
	[JsonPropertyName("code")]
	public string? Code { get; set; }

	/// <summary>
	/// Libellé du groupe
	/// </summary>
	[JsonPropertyName("libelle")]
	public string? Label { get; set; }

	/// <summary>
	/// Code du stade associé au groupe
	/// </summary>
	[JsonPropertyName("stade")]
	public string? Stage { get; set; }

	/// <summary>
	/// Liste des analyses pour le groupe (source de créaction des lots)
	/// </summary>
	[JsonPropertyName("definitionAnalyses")]
	public IList<SampleGroupContentInfo>? AnalysisDefinitions { get; set; }

	/// <summary>
	/// Liste des analyses (source de création des lots
	/// </summary>
	[JsonPropertyName("analyses")]
	public IList<SampleTypeInfo>? AnalysisTypes { get; set; }

	/// <summary>
	/// Liste de formules attachées au groupe
	/// </summary>
	[JsonPropertyName("formules")]
	public IList<string>? Formulas { get; set; }

	/// <summary>
	/// Indique si la gestion est faite via le plan de cuverie
	/// </summary>
	[JsonPropertyName("gestPlanCuverie")]
	public bool HandleFromWineryPlan { get; set; }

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

	/// <summary>
	/// Settings de traçabilité
	/// </summary>
	[JsonPropertyName("tracabilite")]
	public TraceabilitySettings? Traceability { get; set; }
}
