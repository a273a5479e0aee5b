/*
 * Extends EntityInfo with delivery family and type, total surface, contracts, surface per press
 * and linked recipients, presses and brokers. All of these are read from the same JSON object as
 * the base keys.
 */
namespace CalreRex.Info.Model.Entities;

using CalreRex.Info.Model.Facturation;
using System.Text.Json.Serialization;

public class HarvesterInfo : EntityInfo
{
	[JsonPropertyName("FamLivraison")]
	public string? DeliveryFamily { get; set; }

	[JsonPropertyName("TypeLivraison")]
	public string DeliveryType { get; set; }

	[JsonPropertyName("TypeLivreur")]
	public string? HarvesterType { get; set; }

	/// <summary>
	/// TotalSurface is read on its own and is not computed here from SurfaceByPress.
	/// </summary>
	[JsonPropertyName("SurfaceTotal")]
	public double TotalSurface { get; set; }

	[JsonPropertyName("Contrats")]
	public IList<ContractInfo>? Contracts { get; set; }

	[JsonPropertyName("SurfacePressoir")]
	public IDictionary<Third, double>? SurfaceByPress { get; set; }

	[JsonPropertyName("Destinataires")]
	public IList<string> Recipients { get; set; }

	[JsonPropertyName("Pressoirs")]
	public IList<string> Presses { get; set; }

	[JsonPropertyName("Courtiers")]
	public IList<string> Brokers { get; set; }
}
