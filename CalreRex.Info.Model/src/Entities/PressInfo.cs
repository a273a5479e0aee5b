/*
 * Extends EntityInfo with press details: correspondent, vinification and exclusivity flags,
 * sector, one address, person in charge, category, type, and linked recipients, harvesters and
 * brokers. Every property is virtual, so a subclass can override any of them.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class PressInfo : EntityInfo
{
	[JsonPropertyName("CorrespVendange")]
	public virtual string HarvestCorrespondent { get; set; }

	[JsonPropertyName("Vinification")]
	public virtual bool Vinification { get; set; }

	[JsonPropertyName("PressoirExclusif")]
	public virtual bool ExclusivePress { get; set; }

	[JsonPropertyName("Secteur")]
	public virtual string Sector { get; set; }

	/// <summary>
	/// Address is a single nullable object under "Adresse", separate from the inherited HomeAddress
	/// and BillingAddress.
	/// </summary>
	[JsonPropertyName("Adresse")]
	public virtual AddressInfo? Address { get; set; }

	[JsonPropertyName("Responsable")]
	public virtual string Responsible { get; set; }

	[JsonPropertyName("CategoriePressoir")]
	public virtual string Category { get; set; }

	[JsonPropertyName("Type")]
	public virtual string Type { get; set; }

	[JsonPropertyName("Destinataires")]
	public virtual IList<string> Recipients { get; set; }

	[JsonPropertyName("Livreurs")]
	public virtual IList<string> Harvesters { get; set; }

	[JsonPropertyName("Courtiers")]
	public virtual IList<string> Brokers { get; set; }
}
