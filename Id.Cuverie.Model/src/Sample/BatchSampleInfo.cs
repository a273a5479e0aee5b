using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information sur un lot d'échantillonnage
/// </summary>
public class BatchSampleInfo
{
	/// <summary>
	/// Code du lot
	/// </summary>
	[JsonPropertyName("numero")]
	public string? BatchNumber { get; set; }

	/// <summary>
	/// Libellé du lot d'échantillonnage
	/// </summary>
	[JsonPropertyName("libelle")]
	public string? Label { get; set; }

	/// <summary>
	/// Code du site rattaché au lot
	/// </summary>
	[JsonPropertyName("site")]
	public string? Site { get; set; }

	/// <summary>
	/// Date de création
	/// </summary>
	[JsonPropertyName("creation")]
	public DateTime CreationInstant { get; set; }

	/// <summary>
	/// Code de l'opérateur qui a créé le lot
	/// </summary>
	[JsonPropertyName("personne")]
	public string? PersonCode { get; set; }

	/// <summary>
	/// Code du groupe d'analyse à appliquer aux échantillons du lot
	/// </summary>
	[JsonPropertyName("groupeAnalyses")]
	public string? SampleGroup { get; set; }

	/// <summary>
	/// Indique si le lot est lié au mouvement de vendange
	/// </summary>
	[JsonPropertyName("numeroMouvement")]
	public string? MovementNumber { get; set; }

	/// <summary>
	/// Indique si le lot est sélectionné pour la fizzamètrie
	/// </summary>
	[JsonPropertyName("fizz")]
	public bool FizzSelection { get; set; }

	/// <summary>
	/// Indique si le lot est sélectionné pour le rendement
	/// </summary>
	[JsonPropertyName("rd")]
	public bool RdSelection { get; set; }

	/// <summary>
	/// Indique si le lot a été généré automatiquement
	/// </summary>
	[JsonPropertyName("creationAuto")]
	public bool Generated { get; set; }

	/// <summary>
	/// Code du contexte Tastel (BELTEVO-5242).
	/// </summary>
	[JsonPropertyName("contexteTastel")]
	public string? TastelContext { get; set; }

	/// <summary>
	/// Indique si l'échantillon concerne le système Tastel (BELTEVO-5242 & BELTEVO-5394).
	/// </summary>
	[JsonPropertyName("tastel")]
	public bool TastelSelection { get; set; }

	/// <summary>
	/// Code du groupe d'analyse Tastel à appliquer aux échantillons du lot (BELTEVO-5394).
	/// </summary>
	[JsonPropertyName("groupeAnalysesTastel")]
	public string? TastelSampleGroup { get; set; }

	/// <summary>
	/// Liste des échantillons du lot
	/// </summary>
	[JsonPropertyName("samples")]
	public IList<SampleInfo>? Samples { get; set; }
}
