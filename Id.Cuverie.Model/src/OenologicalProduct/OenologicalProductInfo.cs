using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Informations sur le produit oenologique
/// </summary>
public class OenologicalProductInfo
{
    /// <summary>
    /// Identifiant du produit oenologique
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.IDT_MOUVEMENT
    /// </summary>
    [JsonPropertyName("identifiant")]
    public long Identifier { get; set; }

    /// <summary>
    /// Code du produit
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.CODE_PRODUIT
    /// </summary>
    [JsonPropertyName("codeProduit")]
    public string? Product { get; set; }

    /// <summary>
    /// Numéro du lot
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.IDT_NUMERO_LOT
    /// </summary>
    [JsonPropertyName("numeroLot")]
    public string? BatchNumber { get; set; }

    /// <summary>
    /// Date de création du produit oenologique
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.DATE_MVT
    /// </summary>
    [JsonPropertyName("dateCreation")]
    public DateTime? CreationDate { get; set; }

    /// <summary>
    /// Code du fournisseur
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.CODE_TIERS
    /// </summary>
    [JsonPropertyName("codeTiers")]
    public string? Vendor { get; set; }

    /// <summary>
    /// Date limite d'utilisation du produit
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.DLU
    /// </summary>
    [JsonPropertyName("dateLimiteUtilisation")]
    public DateTime? ExpirationDate { get; set; }

    /// <summary>
    /// Le produit est actif (true) ou inactif (false)
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.ACTIF
    /// </summary>
    [JsonPropertyName("lotActif")]
    public bool Active { get; set; }

    /// <summary>
    /// Observation sur le produit
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.OBSERVATION
    /// </summary>
    [JsonPropertyName("observation")]
    public string? Observation { get; set; }

    /// <summary>
    /// Code de l'utilisateur ayant saisi le produit
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.CODE_UTILISATEUR
    /// </summary>
    [JsonPropertyName("codeUtilisateur")]
    public string? User { get; set; }

    /// <summary>
    /// Date de saisie du produit
    /// Reférence IDT_PRODUIT_OENOLOGIQUE.DATE_SAISIE
    /// </summary>
    [JsonPropertyName("dateSaisie")]
    public DateTime? InputDate { get; set; }

    /// <summary>
    /// Données des quantités disponibles par cuve pour le lot
    /// </summary>
    [JsonPropertyName("quantityData")]
    public List<OenologicalProductQuantityInfo>? QuantityData { get; set; }
}
