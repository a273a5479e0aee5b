using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

/// <summary>
/// Descriptive fields shared by pallet creation, editing and reading.
/// </summary>
public class PaletteHeaderInfo : ICloneable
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
	/// Exploitant Viniteca.
	/// </summary>
	[JsonPropertyName("exploitantViniteca")]
	public string? VinitecaHarvester { get; set; }

	/// <summary>
	/// Code parcelle, optionnel.
	/// </summary>
	[JsonPropertyName("codeParcelle")]
	public string? ParcelCode { get; set; }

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
	/// Cépage.
	/// </summary>
	[JsonPropertyName("cepage")]
	public string? GrapeVariety { get; set; }

	/// <summary>
	/// Code commune.
	/// </summary>
	[JsonPropertyName("commune")]
	public string? Town { get; set; }

	/// <summary>
	/// Code équipe d'origine.
	/// </summary>
	[JsonPropertyName("equipe")]
	public string? HarvestTeam { get; set; }

	/// <summary>
	/// Code externe, optionnel.
	/// </summary>
	[JsonPropertyName("codeExterne")]
	public string? ExternalCode { get; set; }

	/// <summary>
	/// Produit de la palette.
	/// </summary>
	[JsonPropertyName("produit")]
	public string? Product { get; set; }

	/// <summary>
	/// Nombre de caisses.
	/// </summary>
	[JsonPropertyName("nombreCaisses")]
	public ushort CratesCount { get; set; }

	/// <summary>
	/// Données particulières.
	/// </summary>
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

	/// <summary>
	/// Note de qualité.
	/// </summary>
	[JsonPropertyName("noteQualite")]
	public string? QualityNote { get; set; }

	/// <summary>
	/// Date de cueillette, optionnelle.
	/// </summary>
	[JsonPropertyName("dateCueillette")]
	public DateTime? HarvestDate { get; set; }

	/// <summary>
	/// Copie sommaire via MemberwiseClone().
	/// </summary>
	public object Clone() => MemberwiseClone();
}
