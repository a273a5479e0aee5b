using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle de filtre pour l'analyse
/// </summary>
public class SampleAnalysisFilterModel
{
	/// <summary>
	/// Filtres
	/// </summary>
	[JsonPropertyName("filter")]
	public SampleAnalysisFilter? Filter { get; set; }
}
