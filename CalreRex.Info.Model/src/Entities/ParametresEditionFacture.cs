using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les paramètres relatifs aux factures.</para>
/// </summary>
public class ParametresEditionFacture
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si les RIB doivent être imprimés.
  /// </summary>
  [JsonPropertyName("editerRibSociete")]
  public bool EditerRibSociete { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui chaque RIB, ou seulement un pour chaque compte bancaire, doit être imprimé.
  /// </summary>
  [JsonPropertyName("editerRibUnique")]
  public bool EditerRibUnique { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si les modalités doivent être imprimées.
  /// </summary>
  [JsonPropertyName("editerModalites")]
  public bool EditerModalites { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si le tire du bas doit être imprimé.
  /// </summary>
  [JsonPropertyName("editerTitreCotisations")]
  public bool EditerTitreCotisations { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'IBAN doit être imprimé.
  /// </summary>
  [JsonPropertyName("editerIban")]
  public bool EditerIban { get; set; }

  /// <summary>
  /// Obtient ou définit le nombre d'exemplaires des factures à imprimer.
  /// </summary>
  [JsonPropertyName("nbExemplaireFacture")]
  public short NombreFactures { get; set; }

  /// <summary>
  /// Obtient ou définit le nombre d'exemplaires des récapitulatifs à imprimer.
  /// </summary>
  [JsonPropertyName("nbExemplaireRecap")]
  public short NombreRecaps { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'origine des avoirs doit être imprimée.
  /// </summary>
  [JsonPropertyName("editerOrigineAvoir")]
  public bool EditerOrigineAvoir { get; set; }

  #endregion
}
