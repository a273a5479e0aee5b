using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Update body for a tank's notation. Date is kept as a string in the format given below, with no
/// parsing at binding. A malformed date therefore passes deserialization unchanged.
/// </summary>
public class SampleUpdateYdegresModel
{
	/// <summary>
	/// Code de la cuve
	/// </summary>
	[JsonPropertyName("tankCode")]
	public string? TankCode { get; set; }

	/// <summary>
	/// Date et heure au format yyyy-MM-ddTHH:mm:ss.sssZ
	/// </summary>
	[JsonPropertyName("date")]
	public string? Date { get; set; }

	/// <summary>
	/// Valeur de la notation
	/// </summary>
	[JsonPropertyName("mark")]
	public string? Mark { get; set; }

	/// <summary>
	/// Valeur du commentaire 1
	/// </summary>
	[JsonPropertyName("comment1")]
	public string? Comment1 { get; set; }

	/// <summary>
	/// Valeur du commentaire 2
	/// </summary>
	[JsonPropertyName("comment2")]
	public string? Comment2 { get; set; }

	/// <summary>
	/// Valeur du commentaire 3
	/// </summary>
	[JsonPropertyName("comment3")]
	public string? Comment3 { get; set; }
}
