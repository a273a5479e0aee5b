using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle de filtre pour les échantillons de laboratoire
/// </summary>
public class LaboratorySampleFilterModel
{
	/// <summary>
	/// Liste des codes de cuves
	/// </summary>
	[JsonPropertyName("cuves")]
	public IList<string>? Tanks { get; set; }
	
	/// <summary>
	/// Code de l'échantillon du laboratoire
	/// </summary>
	[JsonPropertyName("numeroEchantillon")]
	public string? SampleCode { get; set; }
	
	/// <summary>
	/// Date de début du filtre
	/// </summary>
	[JsonPropertyName("dateDebut")]
	public DateOnly? StartDate { get; set; }
	
	/// <summary>
	/// Date de fin du filtre
	/// </summary>
	[JsonPropertyName("dateFin")]
	public DateOnly? EndDate { get; set; }
}
