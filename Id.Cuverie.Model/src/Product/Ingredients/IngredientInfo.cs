using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product.Ingredients;

/// <summary>
/// Ingrédient
/// </summary>
public class IngredientInfo
{
    /// <summary>
    /// Code
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    /// <summary>
    /// Libellé
    /// </summary>
    [JsonPropertyName("libelle")]
    public string? Label { get; set; }

    /// <summary>
    /// Famille d'ingrédient
    /// </summary>
    [JsonPropertyName("famille")]
    public string? Family { get; set; }

    /// <summary>
    /// Utilisation de la famille d'ingrédient en allergen
    /// </summary>
    [JsonPropertyName("allergene")]
    public bool Allergen { get; set; }

    /// <summary>
    /// Ordre
    /// </summary>
    [JsonPropertyName("ordre")]
    public string? Order { get; set; }

    /// <summary>
    /// Active
    /// </summary>
    [JsonPropertyName("actif")]
    public bool Active { get; set; }

}
