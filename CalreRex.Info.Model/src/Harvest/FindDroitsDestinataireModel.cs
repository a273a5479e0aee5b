using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit le modèle de requête pour la lecture des droits par destinataires.
/// </summary>
public class FindDroitsDestinataireModel
{
    /// <summary>
    /// Récupère ou définit la valeur des critères de filtrage.
    /// </summary>
    [JsonPropertyName("filtre")]
    public RecipientDutiesFilter? Filter { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur permettant de préciser le détail par livreur.
    /// </summary>
    [JsonPropertyName("detailLivreurs")]
    public bool HarverstersDetails { get; set; }
}
