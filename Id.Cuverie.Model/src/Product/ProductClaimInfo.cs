using Id.Common.Serialization;
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Product;

/// <summary>
/// Contient les données d'une revendication
/// </summary>
public class ProductClaimInfo
{
    /// <summary>
    /// Code de la revendication
    /// Référence IDR_REVENDIC.CODE
    /// </summary>
    [JsonPropertyName("code")]
    public string? Code { get; set; }

    /// <summary>
    /// Désignation de la revendication
    /// Référence IDR_REVENDIC.LIBELLE
    /// </summary>
    [JsonPropertyName("libelle")]
    public string? Label { get; set; }

    /// <summary>
    /// Type de revendication
    /// </summary>
    [JsonPropertyName("type")]
    public ClaimType ClaimType { get; set; }

    /// <summary>
    /// Année de la période finale d'activité
    /// Référence IDR_REVENDIC.ANNEE_FIN
    /// </summary>
    [JsonPropertyName("anneeFin")]
    public string? EndYear { get; set; }

    /// <summary>
    /// Date de fin de période
    /// Référence IDR_REVENDIC.DATE_FIN
    /// </summary>
    #pragma warning disable CS8632
    [JsonPropertyName("dateFin")]
    public DateOnly? EndDate { get; set; }
    #pragma warning restore CS8632

    /// <summary>
    /// % minimum tolerance pour la revendication
    /// Référence IDR_REVENDIC.TOLERANCE_MINIMUM
    /// </summary>
    [JsonPropertyName("pourcentageMin")]
    public ushort MinimumPercentage { get; set; }

    /// <summary>
    /// % maximum tolerance pour la revendication
    /// Référence IDR_REVENDIC.TOLERANCE_MAXIMUM
    /// </summary>
    [JsonPropertyName("pourcentageMax")]
    public ushort MaximumPercentage { get; set; }

    /// <summary>
    /// Code de la revendication de repli
    /// Référence IDR_REVENDIC.REVENDICATION_REPLI
    /// </summary>
    [JsonPropertyName("revendicationRepli")]
    public string? WithdrawalClaim { get; set; }

    /// <summary>
    /// Code docadmin
    /// Référence IDR_REVENDIC.CODE_DOCADMIN
    /// </summary>
    [JsonPropertyName("codeDocadmin")]
    public string? DocadminCode { get; set; }

    /// <summary>
    /// Code externe
    /// Référence IDR_REVENDIC.CODE_EXTERNE
    /// </summary>
    [JsonPropertyName("codeExterne")]
    public string? ExternalCode { get; set; }

    /// <summary>
    /// Groupement citerne
    /// Référence IDR_REVENDIC.REGROUPEMENT_CITERNE
    /// </summary>
    [JsonPropertyName("regroupementCiterne")]
    public string? CisternGrouping { get; set; }

    /// <summary>
    /// Revendication BIO
    /// Référence IDR_REVENDIC.BIO
    /// </summary>
    [JsonPropertyName("bio")]
    public bool IsBio { get; set; }

    /// <summary>
    /// Affichage du message de contrôle dans le formulaire Lots
    /// Référence IDR_REVENDIC.MESSAGE_CONTROLE
    /// </summary>
    [JsonPropertyName("messageControle")]
    [JsonReadOnly]
    public bool WithControlMessage { get; set; } = true;

    /// <summary>
    /// Ordre d'affichage de la revendication
    /// Référence IDR_REVENDIC.ORDRE
    /// </summary>
    [JsonPropertyName("ordre")]
    [JsonReadOnly]
    public int Order { get; set; }

}
