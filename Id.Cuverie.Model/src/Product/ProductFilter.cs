using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Données permettant d'appliquer un filtre à une recherche de produits
/// </summary>
public class ProductFilter
{
    /// <summary>
    /// produits actifs
    /// Référence IDT_PRODUIT.ACTIF
    /// </summary>
    [JsonPropertyName("active")]
    public bool? Active { get; set; }

    /// <summary>
    /// Liste des codes produit. Recherche sur le code produit : Contient
    /// Référence IDT_PRODUIT.CODE
    /// </summary>
    [JsonPropertyName("codes")]
    public IList<string>? ProductCodes { get; set; }

    /// <summary>
    /// Année. Au format YYYY. Seul les produits de la famille avec suivi millésime seront concernés
    /// Référence IDT_PRODUIT.CODE_ANNEE
    /// </summary>
    [JsonPropertyName("annee")]
    public string? Annee { get; set; }
}
