using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Résultats d'échantillonnage
/// </summary>
public class SampleResults
{
	/// <summary>
	/// Code de la cuve
	/// </summary>
	[JsonPropertyName("tankCode")]
	public string? TankCode { get; set; }

	/// <summary>
	/// Produit associé
	/// </summary>
	[JsonPropertyName("tankProduct")]
	public string? TankProduct { get; set; }

	/// <summary>
	/// Erreur retournée
	/// </summary>
	[JsonPropertyName("error")]
	public string? Error { get; set; }

	/// <summary>
	/// Liste des échantillons
	/// </summary>
	[JsonPropertyName("samples")]
	public IList<SampleDetail>? Samples { get; set; }
}
