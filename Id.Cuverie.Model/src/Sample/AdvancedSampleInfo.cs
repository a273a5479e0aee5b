using System.Text.Json.Serialization;
using Id.Cuverie.Model.Marc;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information enrichies de production (viticulture et éléments vinification) sur les échantillons de cuve
/// </summary>
public class AdvancedSampleInfo
{
	/// <summary>
	/// Numéro d'échantillon au format IdProduction
	/// </summary>
	[JsonPropertyName("numeroEchantillon")]
	public string? SampleNumber { get; set; }

	/// <summary>
	/// Identifiant IdProduction
	/// </summary>
	[JsonPropertyName("idMaison")]
	public string? HouseId { get; set; }

	/// <summary>
	/// Code du groupe d'analyses
	/// </summary>
	[JsonPropertyName("groupeAnalyse")]
	public string? SampleGroup { get; set; }

	/// <summary>
	/// Code du préfixe du prélèvement en viticulture
	/// </summary>
	[JsonPropertyName("prelevPrefixe")]
	public string? SamplingPrefix { get; set; }

	/// <summary>
	/// Document de prélèvement en viticulture
	/// </summary>
	[JsonPropertyName("prelevDocument")]
	public int SamplingDocument { get; set; }

	/// <summary>
	/// Compartiment de prélèvement en viticulture
	/// </summary>
	[JsonPropertyName("prelevCompart")]
	public string? SamplingCompartment { get; set; }

	/// <summary>
	/// Numéro (code séquence) de mouvement en cuverie [MOV_NUMERO_SEQ]
	/// </summary>
	[JsonPropertyName("numeroMarc")]
	public string? MarcNumber { get; set; }

	/// <summary>
	/// Code cépage
	/// </summary>
	[JsonPropertyName("cepage")]
	public string? WineGrape { get; set; }

	/// <summary>
	/// Code cru viticole
	/// </summary>
	[JsonPropertyName("cru")]
	public string? Vintage { get; set; }

	/// <summary>
	/// Famille de cru
	/// </summary>
	[JsonPropertyName("cruFamille")]
	public string? VineyardFamily { get; set; }

	/// <summary>
	/// Grande famille de cru
	/// </summary>
	[JsonPropertyName("cruGFamille")]
	public string? VineyardGrandFamily { get; set; }

	/// <summary>
	/// Code cuve de destination du mouvement
	/// </summary>
	[JsonPropertyName("cuveDest")]
	public string? DestinationTank { get; set; }

	/// <summary>
	/// Code cuve de prélèvement
	/// </summary>
	[JsonPropertyName("cuvePrelev")]
	public string? OriginTank { get; set; }

	/// <summary>
	/// Code de la fraction de cuve après le mouvement
	/// </summary>
	[JsonPropertyName("fraction")]
	public string? Fraction { get; set; }

	/// <summary>
	/// Année de belonnage
	/// </summary>
	[JsonPropertyName("iBelon")]
	public string? Belon { get; set; }

	/// <summary>
	/// Indique si le cru est noté [OUI, NON] 
	/// </summary>
	[JsonPropertyName("iCruPur")]
	public bool PureVintage { get; set; }

	/// <summary>
	/// Origine raisin : Code canton viticole / Nom commune viticole
	/// </summary>
	[JsonPropertyName("origRaisVin")]
	public string? OriginGrape { get; set; }

	/// <summary>
	/// Code pressoir : code commune
	/// </summary>
	[JsonPropertyName("pressoirCom")]
	public string? PressTown { get; set; }

	/// <summary>
	/// Code pressoir : num pressoir
	/// </summary>
	[JsonPropertyName("pressoirNumero")]
	public string? PressCode { get; set; }

	/// <summary>
	/// Dénomination pressoir
	/// </summary>
	[JsonPropertyName("pressoirNom")]
	public string? PressName { get; set; }

	/// <summary>
	/// Code produit en cuverie
	/// </summary>
	[JsonPropertyName("produitCuverie")]
	public string? WineryProduct { get; set; }

	/// <summary>
	/// Code produit cuve de destination
	/// </summary>
	[JsonPropertyName("produitDestination")]
	public string? DestinationProduct { get; set; }

	/// <summary>
	/// PPP vendange
	/// </summary>
	[JsonPropertyName("volPrelev")]
	public double VolumeTaken { get; set; }

	/// <summary>
	/// Citerne
	/// </summary>
	[JsonPropertyName("citerne")]
	public string? Cistern { get; set; }

	/// <summary>
	/// Code numéro citerne
	/// </summary>
	[JsonPropertyName("numeroCiterne")]
	public string? CisternNumber { get; set; }

	/// <summary>
	/// Liste des échantillons qui étaient liés à cet échantillon au moment du prélèvement (Dans le cas d'un assemblage ou d'un pied de cuve en fermentation alcoolique)
	/// </summary>
	[JsonPropertyName("echantillonsAssocies")]
	public IList<AdvancedSampleInfo>? AssociatedSamples { get; set; }

	/// <summary>
	/// Liste des critères de qualités attachés au mouvement générateur d'échantillon
	/// </summary>
	[JsonPropertyName("criteresQualitatifs")]
	public IList<MarcQualityCriteriaInfo>? QualityCriteria { get; set; }
}
