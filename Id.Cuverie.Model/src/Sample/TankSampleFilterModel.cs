using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Filtre en entrée
/// </summary>
public class TankSampleFilterModel
{
	/// <summary>
	/// Filtres
	/// </summary>
	[JsonPropertyName("filter")]
	public TankSampleFilter? Filter { get; set; }
}
