using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Harvest progress entry for one Viniteca surface. Year, surface and team are declared non-null
/// but nothing enforces it on deserialization.
/// </summary>
public class AdvancementHeaderInfo
{
	/// <summary>
	/// Année.
	/// </summary>
	[JsonPropertyName("annee")]
	public string Year { get; set; } = null!;

	/// <summary>
	/// Identifiant de la surface Viniteca.
	/// </summary>
	[JsonPropertyName("idtSurfaceViniteca")]
	public string VinitecaSurfaceIdentifier { get; set; } = null!;

	/// <summary>
	/// Identifiant du livreur.
	/// </summary>
	[JsonPropertyName("livreur")]
	public string? Harvester { get; set; }

	/// <summary>
	/// Identifiant de la surface.
	/// </summary>
	[JsonPropertyName("idtSurface")]
	public string? SurfaceIdentifier { get; set; }

	/// <summary>
	/// Avancement de la cueillette.
	/// </summary>
	[JsonPropertyName("avancement")]
	public double Advancement { get; set; }

	/// <summary>
	/// Équipe de cueillette.
	/// </summary>
	[JsonPropertyName("equipe")]
	public string HarvestTeam { get; set; } = null!;

	/// <summary>
	/// Date et heure de saisie.
	/// </summary>
	[JsonPropertyName("dateHeureSaisie")]
	public DateTime InputDateTime { get; set; }

	/// <summary>
	/// Utilisateur ayant fait la saisie.
	/// </summary>
	[JsonPropertyName("utilisateur")]
	public string? User { get; set; }

	/// <summary>
	/// Date de cueillette, optionnelle.
	/// </summary>
	[JsonPropertyName("dateCueillette")]
	public DateTime? HarvestDate { get; set; }

	/// <summary>
	/// Saisie active ou non.
	/// </summary>
	[JsonPropertyName("actif")]
	public bool ActiveData { get; set; }
}
