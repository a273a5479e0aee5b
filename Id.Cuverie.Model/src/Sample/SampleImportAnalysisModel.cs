using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle pour l'import d'analyses
/// </summary>
public class SampleImportAnalysisModel
{
	/// <summary>
	/// Body of an analysis import. The list may be null or empty.
	/// </summary>
	[JsonPropertyName("analysis")]
	public IList<SampleAnalysis>? Analysis { get; set; }
}
