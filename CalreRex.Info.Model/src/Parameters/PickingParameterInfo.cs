using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Parameters
{
  /// <summary>Décrit les paramètres de picking associés à l'utilisateur.</summary>
  public class PickingParameterInfo
  {
    /// <summary>L'utilisateur.</summary>
    [JsonPropertyName("utilisateur")]
    public string User { get; set; }

    /// <summary>Le profil.</summary>
    [JsonPropertyName("profil")]
    public string Profile { get; set; }

    /// <summary>Le dépôt.</summary>
    [JsonPropertyName("depot")]
    public string Deposit { get; set; }

    /// <summary>Le centre.</summary>
    [JsonPropertyName("centre")]
    public string Center { get; set; }

    /// <summary>La gestion d'avancement est activée sur le profil.</summary>
    [JsonPropertyName("gestionAvancement")]
    public bool? ManageAdvancement { get; set; }

    /// <summary>La visualisation sans possibilité de saisie de l'avancement des contenants.</summary>
    [JsonPropertyName("visuAvancement")]
    public bool ViewAdvancement { get; set; }

    /// <summary>Le type de picking associé à l'envoi des informations.</summary>
    [JsonPropertyName("typeEnvoi")]
    public string SendType { get; set; }

    /// <summary>Les profils possibles relatif à l'utilisateur.</summary>
    [JsonPropertyName("profilsPossibles")]
    public IList<string> PossibleProfils { get; set; }

    /// <summary>Les informations sur le tri optique.</summary>
    [JsonPropertyName("triOptique")]
    public OpticalSortUserSettings OpticalSort { get; set; }

    /// <summary>Les valeurs par défaut pour le picking relatif à la vendange.</summary>
    [JsonPropertyName("valeursDefaut")]
    public PickingDefaultValues DefaultValues { get; set; }

    /// <summary>Les paramètres de l'API relatif à l'avancement de la vendange.</summary>
    [JsonPropertyName("api")]
    public HarvestFollowUpApiParameters ApiSettings { get; set; }
  }

  /// <summary>Décrit les informations de tri optique pour l'utilisateur.</summary>
  public class OpticalSortUserSettings
  {
    /// <summary>L'identifiant du portique pour le tri optique.</summary>
    [JsonPropertyName("idtPortique")]
    public string PortalIdentifier { get; set; }

    /// <summary>L'identifiant de l'écran pour le tri optique.</summary>
    [JsonPropertyName("idtEcran")]
    public string ScreenIdentifier { get; set; }
  }

  /// <summary>Décrit les valeurs par défauts du picking relatif à la vendange.</summary>
  public class PickingDefaultValues
  {
    /// <summary>L'équipe de vendange.</summary>
    [JsonPropertyName("equipe")]
    public string HarvestTeam { get; set; }

    /// <summary>Le véhicule considéré.</summary>
    [JsonPropertyName("vehicule")]
    public string Vehicle { get; set; }
  }
}
