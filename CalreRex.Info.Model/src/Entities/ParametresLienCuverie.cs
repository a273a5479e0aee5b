using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs aux liens avec cuverie d'une société.</para>
/// </summary>
public class ParametresLienCuverie
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le format des prévisions et notifications de paiements.
  /// </summary>
  [JsonPropertyName("formatPrevisions")]
  public string? FormatPrevisions { get; set; }

  #endregion
}
