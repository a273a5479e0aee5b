using System.Text.Json.Serialization;
using SystemTextJsonPatch;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Modèle d'entrée d'un PATCH sur un échantillon
/// </summary> 
public class SamplePatchInfo
{
	/// <summary>
	/// Modèle de patch de l'échantillon
	/// </summary>
	[JsonPropertyName("echantillon")]
	public JsonPatchDocument<SampleInfo>? Patch { get; set; }

	/// <summary>
	/// Indique s'il faut supprimer les détails précédents
	/// </summary>
	[JsonPropertyName("supprimerAnalysesPrecedentes")]
	public bool RemoveExistingDetails { get; set; }

	/// <summary>
	/// Liste des résultats d'analyse de l'échantillonnage
	/// </summary>
	[JsonPropertyName("analyses")]
	public IList<SampleDetailInfo>? Samples { get; set; }
}
