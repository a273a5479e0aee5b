using System.Text.Json.Serialization;


namespace Id.Cuverie.Model.Product;

/// <summary>
/// Paramètres d'un produit à renseigner pour l'analyse prévisionnelle.
/// Ces valeurs peuvent être redéfinies au niveau des paramètres produits configurés
/// pour un groupement ou produit
/// </summary>
public class ParameterProductInfo
{
    /// <summary>
    /// Paramètre 1
    /// </summary>
    [JsonPropertyName("parametre1")]
    public string? Parameter1 { get; set; }

    /// <summary>
    /// Paramètre 2
    /// </summary>
    [JsonPropertyName("parametre2")]
    public string? Parameter2 { get; set; }

    /// <summary>
    /// Paramètre 3
    /// </summary>
    [JsonPropertyName("parametre3")]
    public string? Parameter3 { get; set; }

    /// <summary>
    /// Paramètre 4
    /// </summary>
    [JsonPropertyName("parametre4")]
    public string? Parameter4 { get; set; }

    /// <summary>
    /// Paramètre 5
    /// </summary>
    [JsonPropertyName("parametre5")]
    public string? Parameter5 { get; set; }

    /// <summary>
    /// Paramètre 6
    /// </summary>
    [JsonPropertyName("parametre6")]
    public string? Parameter6 { get; set; }

    /// <summary>
    /// Paramètre 7
    /// </summary>
    [JsonPropertyName("parametre7")]
    public string? Parameter7 { get; set; }

    /// <summary>
    /// Paramètre 8
    /// </summary>
    [JsonPropertyName("parametre8")]
    public string? Parameter8 { get; set; }
}
