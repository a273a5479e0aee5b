using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Filtre en entrée
/// </summary>
public class SampleFilterModel
{
	/// <summary>
	/// Filtres
	/// </summary>
	[JsonPropertyName("filter")]
	public SampleFilter? Filter { get; set; }
}
