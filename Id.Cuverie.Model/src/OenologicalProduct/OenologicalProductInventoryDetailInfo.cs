using Id.Common.Serialization;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

/// <summary>
/// Données pour un détail d'un inventaire des produits oenologiques
/// </summary>
public class OenologicalProductInventoryDetailInfo
{
    /// <summary>
    /// Numéro de l'inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.NUM
    /// </summary>
    [JsonPropertyName("numero")]
    [JsonReadOnly]
    public string? InventoryNumber { get; set; }

    /// <summary>
    /// Numéro de la ligne
    /// Reférence IDT_INVENTAIRE_DETAIL.NUM_LIGNE
    /// </summary>
    [JsonPropertyName("numeroLigne")]
    [JsonReadOnly]
    public string? LineNumber { get; set; }

    /// <summary>
    /// Code du site
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_SITE
    /// </summary>
    [JsonPropertyName("codeSite")]
    public string? Site { get; set; }

    /// <summary>
    /// Code du lieu
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_LIEU
    /// </summary>
    [JsonPropertyName("codeLieu")]
    public string? Location { get; set; }

    /// <summary>
    /// Code ou libellé du produit
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_PRODUIT
    /// </summary>
    [JsonPropertyName("produit")]
    public string? Product { get; set; }

    /// <summary>
    /// Numéro du lot
    /// Reférence IDT_INVENTAIRE_DETAIL.IDT_NUMERO_LOT
    /// </summary>
    [JsonPropertyName("numeroLot")]
    public string? BatchNumber { get; set; }

    /// <summary>
    /// Code du tiers
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_TIERS
    /// </summary>
    [JsonPropertyName("codeTiers")]
    public string? Vendor { get; set; }

    /// <summary>
    /// Unité
    /// Reférence IDT_INVENTAIRE_DETAIL.UNITE
    /// </summary>
    [JsonPropertyName("unite")]
    public string? Unit { get; set; }

    /// <summary>
    /// Quantité théorique
    /// Reférence IDT_INVENTAIRE_DETAIL.QTE_THEORIQUE
    /// </summary>
    [JsonPropertyName("quantiteTheorique")]
    public decimal TheoreticalQuantity { get; set; }

    /// <summary>
    /// Quantité réelle
    /// Reférence IDT_INVENTAIRE_DETAIL.QTE_REELLE
    /// </summary>
    [JsonPropertyName("quantiteReelle")]
    public decimal RealQuantity { get; set; }

    /// <summary>
    /// Date du l'inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.DATE_MVT
    /// </summary>
    #pragma warning disable CS8632
    [JsonPropertyName("dateInventaire")]
    [JsonReadOnly]
    public DateTime InventoryDate { get; set; }
    #pragma warning restore CS8632

    /// <summary>
    /// Code de l'utilisateur ayant réalisé l'inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.CODE_UTILISATEUR
    /// </summary>
    [JsonPropertyName("codeUtilisateur")]
    [JsonReadOnly]
    public string? User { get; set; }

    /// <summary>
    /// Date de saisie de l'enregistrement
    /// Reférence IDT_INVENTAIRE_DETAIL.DATE_SAISIE
    /// </summary>
    [JsonPropertyName("dateSaisie")]
    [JsonReadOnly]
    public DateTime? InputDate { get; set; }

    /// <summary>
    /// Ligne contrôlée d'un inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.LIGN_CONTROLEE
    /// </summary>
    [JsonPropertyName("ligneControlee")]
    [JsonReadOnly]
    public bool ControlledLine { get; set; }

    /// <summary>
    /// Ligne validée d'un inventaire
    /// Reférence IDT_INVENTAIRE_DETAIL.LIGN_CONTROLEE
    /// </summary>
    [JsonPropertyName("valide")]
    [JsonReadOnly]
    public bool Valid { get; set; }

    /// <summary>
    /// Numéro du mouvement associé
    /// Reférence IDT_INVENTAIRE_DETAIL.IDT_MOUVEMENT
    /// </summary>
    [JsonPropertyName("numeroMouvement")]
    [JsonReadOnly]
    public string? MovementNumber { get; set; }
}
