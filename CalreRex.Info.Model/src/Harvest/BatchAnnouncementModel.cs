using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Request that announces crates on a pallet and spreads them over one or more lots through
/// Associations.
/// </summary>
public class BatchAnnouncementModel
{
    /// <summary>
    /// Récupère ou définit la valeur de l'identifiant de la palette sur laquelle sont positionnées les associations.
    /// </summary>
    [JsonPropertyName("numeroPalette")]
    public virtual string PaletteId { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du nombre de caisses affectées, sans la tolérance.
    /// </summary>
    [JsonPropertyName("nombreCaisses")]
    public virtual int CratesCount { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de l'utilisateur exécutant l'annonce.
    /// </summary>
    [JsonPropertyName("utilisateur")]
    public virtual string User { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du mode de mise bascule.
    /// </summary>
    [JsonPropertyName("bascule")]
    public virtual string WeighingMachine { get; set; }
    
    /// <summary>
    /// Récupère ou définit le centre d'activité dans lequel l'opération est réalisée.
    /// </summary>
    [JsonPropertyName("centre")]
    public virtual string Center { get; set; }
    
    /// <summary>
    /// One entry per lot receiving crates from the pallet. The collection is not initialized here,
    /// so it is null unless the request sends it. This class has no check that the entries add up
    /// to CratesCount.
    /// </summary>
    [JsonPropertyName("associations")]
    public virtual IList<AnnouncementAssociation> Associations { get; set; }

    /// <summary>
    /// Nested type with the same JSON names as the notification model's association but fewer
    /// fields. The two are separate classes, so changes must be made in both.
    /// </summary>
    public class AnnouncementAssociation
    {
        /// <summary>
        /// Récupère ou définit la valeur du lot pour laquelle l'association est réalisée.
        /// </summary>
        [JsonPropertyName("lot")]
        public virtual string Batch { get; set; }
        /// <summary>
        /// Récupère ou définit la valeur du nombre de caisses effectivement associées.
        /// </summary>
        [JsonPropertyName("nombreCaisses")]
        public virtual int CratesCount { get; set; }
    }
}
