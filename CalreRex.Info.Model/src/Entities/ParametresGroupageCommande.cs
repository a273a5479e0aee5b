using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs au groupage des commandes d'une société.</para>
/// </summary>
public class ParametresGroupageCommande
{
  /// <summary>
  /// Obtient ou définit le mode de groupage des commandes (ne sera jamais null pour un tiers connu dans l'application).
  /// </summary>
  [JsonPropertyName("groupageCommandes")]
  public string? ModeGroupageCommandes { get; set; }

  #region Propriétés

  /// <summary>
  /// Obtient ou définit le libellé du compte d'achat (groupage par compte).
  /// </summary>
  [JsonPropertyName("libelleAchat1")]
  public string? LibelleAchat1 { get; set; }

  /// <summary>
  /// Obtient ou définit le libellé du compte d'achat (groupage par compte).
  /// </summary>
  [JsonPropertyName("libelleAchat2")]
  public string? LibelleAchat2 { get; set; }

  /// <summary>
  /// Obtient ou définit le libellé du compte de vente (groupage par tiers).
  /// </summary>
  [JsonPropertyName("libelleVente1")]
  public string? LibelleVente1 { get; set; }

  /// <summary>
  /// Obtient ou définit le libellé du compte de vente (groupage par tiers).
  /// </summary>
  [JsonPropertyName("libelleVente2")]
  public string? LibelleVente2 { get; set; }

  #endregion
}
