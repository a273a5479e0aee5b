using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Contrainte de valeur mathématique
/// </summary>
public class SampleTypeConstraintInfo
{
	/// <summary>
	/// Longueur de la partie entière de la valeur de l'analyse
	/// </summary>
	[JsonPropertyName("lgPartieEntiere")]
	public short IntegerPartLength { get; set; }

	/// <summary>
	/// Longueur de la partie décimale de la valeur de l'analyse
	/// </summary>
	[JsonPropertyName("lgPartieDecimale")]
	public short DecimalPartLength { get; set; }

	/// <summary>
	/// Valeur minimale acceptée pour la valeur de l'analyse
	/// </summary>
	[JsonPropertyName("minimum")]
	public string? MinimumValue { get; set; }

	/// <summary>
	/// Valeur maximale acceptée pour la valeur de l'analyse
	/// </summary>
	[JsonPropertyName("maximum")]
	public string? MaximumValue { get; set; }

	/// <summary>
	/// Indique si la valeur de l'analyse est bloquante dans le processus d'analyse
	/// </summary>
	[JsonPropertyName("bloquant")]
	public bool Blocking { get; set; }

	/// <summary>
	/// Indique si l'analyse est obligatoire pour certaines actions comme le démarrage de séance de dégustation
	/// </summary>
	[JsonPropertyName("obligatoire")]
	public bool Mandatory { get; set; }
}
