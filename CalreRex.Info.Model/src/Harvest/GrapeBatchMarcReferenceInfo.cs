using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Definition of a reference format: its code, labels, maximum length and separator, plus the
/// ordered list of fields in Details. MaxLength is a ushort, and the creation and modification
/// traces are output only. Order is a long and has no range check here.
/// </summary>
public class GrapeBatchMarcReferenceInfo
{
    /// <summary>
    /// Récupère ou définit la valeur du code de la référence, d'origine CODE.
    /// </summary>
    [JsonPropertyName("code")]
    public virtual string Code { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du libelle de la référence, d'origine LIBELLE.
    /// </summary>
    [JsonPropertyName("libelle")]
    public virtual string Label { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du libelle réduit de la référence, d'origine LIBELLEREDUIT.
    /// </summary>
    [JsonPropertyName("libelleReduit")]
    public virtual string ShortLabel { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur de la longueur maximale de la référence, d'origine LONGUEURMAX.
    /// </summary>
    [JsonPropertyName("longueurMax")]
    public virtual ushort MaxLength { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du séparateur de la référence, d'origine SEPARATEUR.
    /// </summary>
    [JsonPropertyName("separateur")]
    public virtual ReferenceSeparator Separator { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur permettant de savoir si l'élément est actif (défaut: true), d'origine ACTIF.
    /// </summary>
    [JsonPropertyName("actif")]
    public virtual bool ActiveData { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur permettant de connaître la position de l'élément (défaut: 0), d'origine ORDRE.
    /// </summary>
    [JsonPropertyName("ordre")]
    public virtual long Order { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur de la trace de création, sous la forme DD/MM/YYYY H24heH24minH24s UTILISATEUR.
    /// </summary>
    [JsonPropertyName("traceCreation")]
    [JsonReadOnly]
    public virtual string CreationTrace { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la trace de modification, sous la forme DD/MM/YYYY H24heH24minH24s UTILISATEUR.
    /// </summary>
    [JsonPropertyName("traceModification")]
    [JsonReadOnly]
    public virtual string ModificationTrace { get; set; }

    /// <summary>
    /// Fields that make up this reference. This class does not sort them, so callers should order
    /// them by OrderNumber. The list is null unless it is loaded or sent.
    /// </summary>
    [JsonPropertyName("champs")]
    public virtual IList<GrapeBatchMarcReferenceFieldInfo> Details { get; set; }
}
