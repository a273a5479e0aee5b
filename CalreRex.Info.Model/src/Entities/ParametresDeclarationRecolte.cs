using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs aux déclarations de récolte d'une société.</para>
/// </summary>
public class ParametresDeclarationRecolte
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on gère les REPI.
  /// </summary>
  [JsonPropertyName("gererRepi")]
  public bool GererRepi { get; set; }

  #endregion
}
