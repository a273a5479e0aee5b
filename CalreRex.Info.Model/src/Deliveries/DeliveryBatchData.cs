/*
 * Batch data of a delivery: grape variety and product identifiers, under cepage and produit.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class DeliveryBatchData
{
	[JsonPropertyName("cepage")]
	public GrapeIdentifier GrapeVariety { get; set; }

	[JsonPropertyName("produit")]
	public ProductIdentifier Product { get; set; }
}
