using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs aux DAP d'une société.</para>
/// </summary>
public class ParametresDap
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on gère les DAP.
  /// </summary>
  [JsonPropertyName("gererDap")]
  public bool GererDap { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on conserve le détail des communes/cépages dans les lignes de DAP.
  /// </summary>
  [JsonPropertyName("detailCommuneCepage")]
  public bool DetailCommuneCepage { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on conserve le détail des produits dans les lignes de DAP.
  /// </summary>
  [JsonPropertyName("detailProduit")]
  public bool DetailProduit { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on conserve le détail des destinataires dans les lignes de DAP.
  /// </summary>
  [JsonPropertyName("detailDestinataire")]
  public bool DetailDestinataire { get; set; }

  #endregion
}
