using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Expeditions;

/// <summary>
/// Modèle de suppression de lignes d'enlèvement.
/// </summary>
public class DeleteExpeditionsModel
{
    [JsonPropertyName("filtres")]
    public IList<ExpeditionFilter> Filters { get; set; }
}
