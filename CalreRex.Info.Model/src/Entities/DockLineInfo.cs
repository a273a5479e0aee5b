/*
 * Describes one numbered line with its name, type, capacity, multiple flag and ordering as a
 * JSON-mapped object.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class DockLineInfo
{
	[JsonPropertyName("numeroLigne")]
	public int LineNumber { get; set; }

	[JsonPropertyName("nomLigne")]
	public string LineName { get; set; }

	/// <summary>
	/// The flag uses the key "active", not the "actif" used by the other entities.
	/// </summary>
	[JsonPropertyName("active")]
	public bool ActiveData { get; set; }

	[JsonPropertyName("type")]
	public DockLineType LineType { get; set; }

	/// <summary>
	/// Capacity is a decimal, so a value such as 12.5 is read exactly, without binary rounding.
	/// </summary>
	[JsonPropertyName("capacite")]
	public decimal Capacity { get; set; }

	[JsonPropertyName("multiple")]
	public bool IsMultiple { get; set; }

	[JsonPropertyName("ordre")] public uint Order { get; set; }
}
