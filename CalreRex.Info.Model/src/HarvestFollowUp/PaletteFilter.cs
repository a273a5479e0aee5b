/*
 * Lists the criteria of a palette search: year, identifiers, position, surfaces, centers, external
 * codes, creator and creation date. The reference-type criteria and CreationDate are nullable so
 * they can be left out, while Preparation and WithInactive are plain bools.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class PaletteFilter
{
	/// <summary>
	/// Filtre sur l'année.
	/// </summary>
	[JsonPropertyName("annee")]
	public string? Year { get; set; }

	/// <summary>
	/// Filtre sur les identifiants de palettes.
	/// </summary>
	[JsonPropertyName("identifiants")]
	public IList<string>? Identifiers { get; set; }

	[JsonPropertyName("position")]
	public string? Position { get; set; }

	/// <summary>
	/// As a plain bool, an omitted "preparation" reads as false and cannot be told apart from an
	/// explicit false.
	/// </summary>
	[JsonPropertyName("preparation")]
	public bool Preparation { get; set; }

	/// <summary>
	/// Filtre sur la surface Viniteca.
	/// </summary>
	[JsonPropertyName("surfaceViniteca")]
	public string? VinitecaSurfaceIdentifier { get; set; }

	[JsonPropertyName("surfaceApports")]
	public ApportsSurfaceIdentifier? ApportsSurfaceIdentifier { get; set; }

	[JsonPropertyName("centreDepart")]
	public string? DepartureCenter { get; set; }

	[JsonPropertyName("centreArrivee")]
	public string? ArrivalCenter { get; set; }

	[JsonPropertyName("codeExterne")]
	public string? ExternalCode { get; set; }

	/// <summary>
	/// Takes several codes, beside the single ExternalCode above.
	/// </summary>
	[JsonPropertyName("codesExternes")]
	public IList<string>? ExternalCodesList { get; set; }

	/// <summary>
	/// Also false when omitted, unlike the nullable flags of PaletteFindOptions.
	/// </summary>
	[JsonPropertyName("avecInactive")]
	public bool WithInactive { get; set; }

	[JsonPropertyName("createur")]
	public string? CreatorUser { get; set; }

	[JsonPropertyName("dateCreation")]
	public DateTime? CreationDate { get; set; }
}
