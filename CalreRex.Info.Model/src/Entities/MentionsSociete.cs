using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les mentions pour une société.</para>
/// </summary>
public class MentionsSociete
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit la mention d'en-tête.
  /// </summary>
  [JsonPropertyName("mentionEntete")]
  public string? MentionEntete { get; set; }

  /// <summary>
  /// Obtient ou définit la mention de pied.
  /// </summary>
  [JsonPropertyName("mentionPied")]
  public string? MentionPied { get; set; }

  /// <summary>
  /// Obtient ou définit les mentions de suspension TVA d'achat.
  /// </summary>
  [JsonPropertyName("mentionAchatSuspension")]
  public string? MentionAchatSuspension { get; set; }

  /// <summary>
  /// Obtient ou définit les mentions de suspension TVA de vente.
  /// </summary>
  [JsonPropertyName("mentionVenteSuspension")]
  public string? MentionVenteSuspension { get; set; }

  /// <summary>
  /// Obtient ou définit la mention contenant les lignes relatives aux livreurs (usage déclaratif).
  /// </summary>
  [JsonPropertyName("mentionLivreur")]
  public string? MentionLivreur { get; set; }

  /// <summary>
  /// Obtient ou définit la mention contenant les lignes relatives aux pressoirs (usage déclaratif).
  /// </summary>
  [JsonPropertyName("mentionPressoir")]
  public string? MentionPressoir { get; set; }

  /// <summary>
  /// Obtient ou définit la mention contenant les lignes relatives aux courtiers (usage déclaratif).
  /// </summary>
  [JsonPropertyName("mentionCourtier")]
  public string? MentionCourtier { get; set; }

  /// <summary>
  /// Obtient ou définit la mention contenant les lignes relatives aux destinataires (usage déclaratif).
  /// </summary>
  [JsonPropertyName("mentionDestinataire")]
  public string? MentionDestinataire { get; set; }

  #endregion
}
