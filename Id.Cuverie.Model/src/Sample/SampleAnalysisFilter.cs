using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Filtre d'import de zeta pour les analyses
/// </summary>
public class SampleAnalysisFilter
{
	/// <summary>
	/// Numéro du mouvement
	/// </summary>
	[JsonPropertyName("movementNumber")]
	public string? MovementNumber { get; set; }

	/// <summary>
	/// Numéro de l'opération
	/// </summary>
	[JsonPropertyName("operationNumber")]
	public string? OperationNumber { get; set; }

	/// <summary>
	/// Code de la cuve
	/// </summary>
	[JsonPropertyName("tankCode")]
	public string? TankCode { get; set; }

	/// <summary>
	/// Code du produit attaché à cette cuve ou à sa fraction
	/// </summary>
	[JsonPropertyName("productCode")]
	public string? ProductCode { get; set; }
}
