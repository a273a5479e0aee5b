using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des droits sur les apports bruts.
/// </summary>
public class FindGlobalDutiesModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de filtrage.
    /// </summary>
    [JsonPropertyName("filtre")]
    public DutiesFilter? Filter { get; set; }
}
