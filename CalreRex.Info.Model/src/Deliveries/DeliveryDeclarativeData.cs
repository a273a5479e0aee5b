/*
 * Declarative data of a delivery, holding only its product identifier under produit.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

public class DeliveryDeclarativeData
{
	[JsonPropertyName("produit")]
	public ProductIdentifier Product { get; set; }
}
