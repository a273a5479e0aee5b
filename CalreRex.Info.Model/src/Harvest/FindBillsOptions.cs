using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les options d'extraction d'une recherche de bons d'apport.
/// </summary>
public class FindBillsOptions
{
    /// <summary>
    /// Récupère ou définit la valeur indiquant que les lignes de détails de livraison sont souhaitées (défaut: false).
    /// </summary>
    [JsonPropertyName("details")]
    public bool Details { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur indiquant que l'historique des modifications doit être intégré aux résultats (défaut: false).
    /// </summary>
    [JsonPropertyName("historique")]
    public bool History { get; set; }
}
