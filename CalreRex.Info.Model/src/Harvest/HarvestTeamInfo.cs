using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Classe présentant les données constitutives des équipes de récolte.
/// </summary>
public class HarvestTeamInfo
{
    /// <summary>
    /// Récupère ou définit la valeur du code, depuis CODE.
    /// </summary>
    [JsonPropertyName("code")]
    public virtual string Code { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du libelle, depuis LIBELLE.
    /// </summary>
    [JsonPropertyName("libelle")]
    public virtual string Label { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du libelle réduit, depuis LIBELLEREDUIT.
    /// </summary>
    [JsonPropertyName("libelleReduit")]
    public virtual string ShortLabel { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du livreur, depuis LIVREUR.
    /// </summary>
    [JsonPropertyName("livreur")]
    public virtual string Harvester { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du nom du responsable, depuis COORDONATEUR.
    /// </summary>
    [JsonPropertyName("responsable")]
    public virtual string Responsible { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur d'indicateur de fonctionnement de l'équipe, depuis ACTIF.
    /// </summary>
    [JsonPropertyName("actif")]
    public virtual bool ActiveData { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la rubrique ORDRE depuis la base opérationnelle.
    /// </summary>
    [JsonPropertyName("ordre")]
    public virtual long Order { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la trace de création, sous la forme DD/MM/YYYY H24heH24minH24s UTILISATEUR.
    /// </summary>
    [JsonPropertyName("traceCreation")]
    public virtual string? CreationTrace { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la trace de modification, sous la forme DD/MM/YYYY H24heH24minH24s UTILISATEUR.
    /// </summary>
    [JsonPropertyName("traceModification")]
    public virtual string? ModificationTrace { get; set; }
}
