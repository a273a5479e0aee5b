using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs aux calculs d'escompte d'une société.</para>
/// </summary>
public class ParametresEscompte
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un entier correspondant au nombre de jours à utiliser pour les calculs d'escompte.
  /// </summary>
  [JsonPropertyName("nbJoursAnnuels")]
  public int NbJoursAnnuels { get; set; }

  /// <summary>
  /// Obtient ou définit le code du taux de TVA à utiliser par défaut dans les calculs d'escompte.
  /// </summary>
  [JsonPropertyName("tvaDefaut")]
  public string? TvaDefaut { get; set; }

  #endregion
}
