using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Settings de traçabilité
/// </summary>
public class TraceabilitySettings
{
	/// <summary>
	/// Indique si le prélèvement se fait avant la fermentation alcoolique
	/// </summary>
	[JsonPropertyName("avantFa")]
	public bool BeforeAlcoholicFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement se fait pendant la fermentation alcoolique
	/// </summary>
	[JsonPropertyName("suiviFa")]
	public bool FollowUpAlcoholicFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement se fait après la fermentation alcoolique
	/// </summary>
	[JsonPropertyName("finFa")]
	public bool AfterAlcoholicFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement est prévu pour une préparation de pied de cuve de fermentation malolactique
	/// </summary>
	[JsonPropertyName("piedCuveMalo")]
	public bool StarterMalolacticFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement est prévu pour un ensemencement de fermentation malolactique
	/// </summary>
	[JsonPropertyName("ensemencementMalo")]
	public bool SeedingMalolacticFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement est prévu pour un suivi de fermentation malolactique
	/// </summary>
	[JsonPropertyName("suiviFm")]
	public bool FollowUpMalolacticFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement se fait après la fermentation malolactique
	/// </summary>
	[JsonPropertyName("finFm")]
	public bool AfterMalolacticFermentation { get; set; }

	/// <summary>
	/// Indique si le prélèvement remvient après un soutirage
	/// </summary>
	[JsonPropertyName("apresSoutirage")]
	public bool AfterRacking { get; set; }
}
