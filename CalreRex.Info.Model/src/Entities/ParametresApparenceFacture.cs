using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs à l'apparence des factures.</para>
/// </summary>
public class ParametresApparenceFacture
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le nom de la police des factures.
  /// </summary>
  [JsonPropertyName("nomPolice")]
  public string? NomPolice { get; set; }

  /// <summary>
  /// Obtient ou définit la taille de la police des factures.
  /// </summary>
  [JsonPropertyName("taillePolice")]
  public short TaillePolice { get; set; }

  /// <summary>
  /// Obtient ou définit la hauteur de la ligne des factures.
  /// </summary>
  [JsonPropertyName("hauteurLigne")]
  public double HauteurLigne { get; set; }

  /// <summary>
  /// Obtient ou définit le nom de la police de l'objet des factures.
  /// </summary>
  [JsonPropertyName("nomPoliceObjet")]
  public string? NomPoliceObjet { get; set; }

  /// <summary>
  /// Obtient ou définit la taille de la police de l'objet des factures.
  /// </summary>
  [JsonPropertyName("taillePoliceObjet")]
  public short TaillePoliceObjet { get; set; }

  /// <summary>
  /// Obtient ou définit le nombre de décimales du prix unitaire.
  /// </summary>
  [JsonPropertyName("nbDecimalesPu")]
  public short NbDecimalesPrix { get; set; }

  /// <summary>
  /// Obtient ou définit la largeur de la colonne quantité en millimètres.
  /// </summary>
  [JsonPropertyName("largeurColonneQuantite")]
  public double LargeurColonneQuantite { get; set; }

  /// <summary>
  /// Obtient ou définit la largeur de la colonne unité en millimètres.
  /// </summary>
  [JsonPropertyName("largeurColonneUnite")]
  public double LargeurColonneUnite { get; set; }

  /// <summary>
  /// Obtient ou définit la largeur de la colonne libellé en millimètres.
  /// </summary>
  [JsonPropertyName("largeurColonneLibelle")]
  public double LargeurColonneLibelle { get; set; }

  /// <summary>
  /// Obtient ou définit la largeur de la colonne prix unitaire en millimètres.
  /// </summary>
  [JsonPropertyName("largeurColonnePu")]
  public double LargeurColonnePrix { get; set; }

  /// <summary>
  /// Obtient ou définit la largeur de la colonne montant en millimètres.
  /// </summary>
  [JsonPropertyName("largeurColonneMontant")]
  public double LargeurColonneMontant { get; set; }

  /// <summary>
  /// Obtient ou définit la largeur de la colonne Tva en millimètres.
  /// </summary>
  [JsonPropertyName("largeurColonneTva")]
  public double LargeurColonneTva { get; set; }

  /// <summary>
  /// Obtient ou définit la zone de libellé libre, à imprimer au pied de page des factures, avant que les références de contrat ne soient indiquées.
  /// </summary>
  [JsonPropertyName("texteReferenceContrats")]
  public string? TexteReferencesContrats { get; set; }

  /// <summary>
  /// Obtient ou définit la zone de texte libre, à imprimer dans la section "total" pour les tiers de type "Achat", sur les factures.
  /// </summary>
  [JsonPropertyName("texteTiersMentionAchat")]
  public string? TexteTiersAchat { get; set; }

  /// <summary>
  /// Obtient ou définit la zone de texte libre, à imprimer dans la section "total" pour les tiers de type "Vente", sur les factures.
  /// </summary>
  [JsonPropertyName("texteTiersMentionVente")]
  public string? TexteTiersVente { get; set; }

  /// <summary>
  /// Obtient ou définit la zone de texte libre, à imprimer dans la section "total" des tiers "Achat", sur les factures.
  /// </summary>
  [JsonPropertyName("texteTotalMentionAchat")]
  public string? TexteTotalAchat { get; set; }

  /// <summary>
  /// Obtient ou définit la zone de texte libre, à imprimer dans la section "total" des tiers "Vente", sur les factures.
  /// </summary>
  [JsonPropertyName("texteTotalMentionVente")]
  public string? TexteTotalVente { get; set; }

  #endregion
}
