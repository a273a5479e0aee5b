using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Batch key made of year, center and number, all optional strings.
/// </summary>
public class GrapeBatchIdentifier
{
	/// <summary>
	/// Année.
	/// </summary>
	[JsonPropertyName("annee")]
	public string? Year { get; set; }

	/// <summary>
	/// Code centre.
	/// </summary>
	[JsonPropertyName("centre")]
	public string? Center { get; set; }

	/// <summary>
	/// Numéro du lot dans le centre.
	/// </summary>
	[JsonPropertyName("numero")]
	public string? Number { get; set; }

	/// <summary>
	/// Égalité sur l'année, le centre et le numéro.
	/// </summary>
	public override bool Equals(object? obj) =>
		obj is GrapeBatchIdentifier other
		&& string.Equals(Year, other.Year)
		&& string.Equals(Center, other.Center)
		&& string.Equals(Number, other.Number);

	/// <summary>
	/// Hachage cohérent avec l'égalité.
	/// </summary>
	public override int GetHashCode() => HashCode.Combine(Year, Center, Number);
}
