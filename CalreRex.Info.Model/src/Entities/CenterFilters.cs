namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

/// <summary>
/// Center search filters; a null flag does not filter.
/// </summary>
public class CenterFilters
{
	[JsonPropertyName("societe")]
	public string Company { get; set; }

	[JsonPropertyName("centrePesee")]
	public bool? WeighingCenter { get; set; }

	[JsonPropertyName("centrePressurage")]
	public bool? PressingCenter { get; set; }

	[JsonPropertyName("centreDepot")]
	public bool? Deposit { get; set; }

	[JsonPropertyName("centreStockage")]
	public bool? Storage { get; set; }
}
