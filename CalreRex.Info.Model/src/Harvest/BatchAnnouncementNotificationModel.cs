using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Response or notification counterpart of BatchAnnouncementModel. Each association records the
/// lot's dock, grape variety and product as they were when the association was made.
/// </summary>
public class BatchAnnouncementNotificationModel
{
    /// <summary>
    /// Récupère ou définit la valeur de l'identifiant de la palette sur laquelle sont positionnées les associations.
    /// </summary>
    [JsonPropertyName("numeroPalette")]
    public virtual string PaletteId { get; set; }
    
    /// <summary>
    /// Récupère ou définit la collection des associations réalisées sur la palette.
    /// </summary>
    [JsonPropertyName("associations")]
    public virtual IList<AnnouncementAssociation> Associations { get; set; }

    /// <summary>
    /// Extends the request association with Dock, GrapeVariety and Product. It shares the "lot" and
    /// "nombreCaisses" names so that clients can read both shapes alike.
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
        
        /// <summary>
        /// Récupère ou définit la valeur du nom du quai auquel le lot est rattaché au moment de l'association.
        /// </summary>
        [JsonPropertyName("quai")]
        public virtual string Dock { get; set; }
        /// <summary>
        /// Récupère ou définit la valeur du libellé du cépage associé à un lot à l'instant de l'association.
        /// </summary>
        [JsonPropertyName("cepage")]
        public virtual string GrapeVariety { get; set; }
        /// <summary>
        /// Récupère ou définit la valeur du produit correspondant à un lot à l'instant de l'association.
        /// </summary>
        [JsonPropertyName("produit")]
        public virtual string Product { get; set; }
    }
}
