/*
 * Describes one action on a palette or batch: its type code, the action time and an optional
 * timestamp, the user, the departure and arrival centers and the vehicle, plus descriptive fields
 * that share their JSON names with PaletteHeaderInfo. Clone makes a shallow copy, and since every
 * member is a string, a DateTime or a number, setting a property on the copy leaves the original
 * unchanged.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteActionInfo : ICloneable
{
	/// <summary>
	/// Action type codes.
	/// </summary>
	public const string ActionTypeCreation = "CRE";
	public const string ActionTypePreparation = "PRE";
	public const string ActionTypeSendToDeposit = "END";
	public const string ActionTypeReceptionOnDeposit = "RED";
	public const string ActionTypeSendToCenter = "ENC";
	public const string ActionTypeReceptionOnCenter = "REC";
	public const string ActionTypeDirectSending = "DST";
	public const string ActionTypeUnloading = "DEC";
	/// <summary>
	/// Uses the same "PES" code as PaletteInfo.StatusWeighing.
	/// </summary>
	public const string ActionTypeWeighing = "PES";
	public const string ActionTypeCancelSending = "AEN";
	public const string ActionTypeProduction = "PRD";

	[JsonPropertyName("identifiant")]
	public string? Identifier { get; set; }

	/// <summary>
	/// Identifiant de la palette.
	/// </summary>
	[JsonPropertyName("identifiantPalette")]
	public string? PaletteIdentifier { get; set; }

	/// <summary>
	/// Identifiant du lot de palettes.
	/// </summary>
	[JsonPropertyName("identifiantLotPalettes")]
	public string? BatchIdentifier { get; set; }

	/// <summary>
	/// Date/heure de l'action.
	/// </summary>
	[JsonPropertyName("dateHeureAction")]
	public DateTime ActionDateTime { get; set; }

	/// <summary>
	/// Unlike ActionDateTime, this may be null: a missing "horodatage" stays null, while a missing
	/// "dateHeureAction" leaves DateTime.MinValue.
	/// </summary>
	[JsonPropertyName("horodatage")]
	public DateTime? Timestamp { get; set; }

	[JsonPropertyName("utilisateur")]
	public string? User { get; set; }

	/// <summary>
	/// A free string, not tied to the constants above, so any code deserializes.
	/// </summary>
	[JsonPropertyName("type")]
	public string? ActionType { get; set; }

	[JsonPropertyName("codeParcelle")]
	public string? ParcelCode { get; set; }

	/// <summary>
	/// Code centre de départ.
	/// </summary>
	[JsonPropertyName("centreDepart")]
	public string? DepartureCenter { get; set; }

	/// <summary>
	/// Code centre d'arrivée.
	/// </summary>
	[JsonPropertyName("centreArrivee")]
	public string? ArrivalCenter { get; set; }

	[JsonPropertyName("vehicule")]
	public string? Vehicle { get; set; }

	[JsonPropertyName("produit")]
	public string? Product { get; set; }

	[JsonPropertyName("cepage")]
	public string? GrapeVariety { get; set; }

	[JsonPropertyName("commune")]
	public string? Town { get; set; }

	[JsonPropertyName("equipe")]
	public string? HarvestTeam { get; set; }

	/// <summary>
	/// A ushort caps crates at 65535, while PaletteUsageInformations totals crates as a uint.
	/// </summary>
	[JsonPropertyName("nombreCaisses")]
	public ushort CratesCount { get; set; }

	[JsonPropertyName("particularite1")]
	public string? CustomData1 { get; set; }

	[JsonPropertyName("particularite2")]
	public string? CustomData2 { get; set; }

	[JsonPropertyName("particularite3")]
	public string? CustomData3 { get; set; }

	[JsonPropertyName("particularite4")]
	public string? CustomData4 { get; set; }

	[JsonPropertyName("particularite5")]
	public string? CustomData5 { get; set; }

	[JsonPropertyName("noteQualite")]
	public string? QualityNote { get; set; }

	[JsonPropertyName("dateCueillette")]
	public DateTime? HarvestDate { get; set; }

	// Copie superficielle via MemberwiseClone
	public object Clone() => MemberwiseClone();
}
