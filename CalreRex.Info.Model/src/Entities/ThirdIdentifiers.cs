using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe contenant les numéros permettant d'identifier le tiers.</para>
/// </summary>
public class ThirdIdentifiers
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le numéro de SIRET de l'entité.
  /// </summary>
  [JsonPropertyName("siret")]
  public string? Siret { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro de SIREN de l'entité.
  /// </summary>
  [JsonPropertyName("siren")]
  public string? Siren { get; set; }

  /// <summary>
  /// Obtient ou définit le code APE de l'entité.
  /// </summary>
  [JsonPropertyName("ape")]
  public string? ApeCode { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro RCS de l'entité.
  /// </summary>
  [JsonPropertyName("rcs")]
  public string? RcsNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro EVV de l'entité.
  /// </summary>
  [JsonPropertyName("evv")]
  public string? EvvNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro d'accises fiscales de l'entité.
  /// </summary>
  [JsonPropertyName("accises")]
  public string? ExciseNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro de récoltant.
  /// </summary>
  [JsonPropertyName("numeroRecoltant")]
  public string? HarvesterNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro d'agrément de l'entité.
  /// </summary>
  [JsonPropertyName("numeroAgrement")]
  public string? AgreementNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro CIVC de l'entité.
  /// </summary>
  [JsonPropertyName("civc")]
  public string? CivcNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le code SOLRINEX qui doit être utilisé dans les tiers.
  /// </summary>
  [JsonPropertyName("codeSolrinex")]
  public string? SolrinexCode { get; set; }

  /// <summary>
  /// Obtient ou définit le code GFA qui doit être utilisé dans les tiers.
  /// </summary>
  [JsonPropertyName("codeGfa")]
  public string? GfaCode { get; set; }

  /// <summary>
  /// Obtient ou définit le code du tiers dans un système externe.
  /// </summary>
  [JsonPropertyName("codeExterne")]
  public string? ExternalCode { get; set; }

  #endregion
}
