using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Expeditions;

/// <summary>
/// Modèle de création d'enlèvements.
/// </summary>
public class SubmitExpeditionsModel
{
    [JsonPropertyName("description")]
    public IList<ExpeditionDescription> Description { get; set; }
}
