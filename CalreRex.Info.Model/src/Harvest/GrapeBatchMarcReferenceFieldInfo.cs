using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Describes one field that makes up a lot or pomace reference: its position (OrderNumber), its
/// forced length, how it is computed and what kind of change it reacts to. HeaderCode is
/// JsonReadOnly, so it is output only. Length and OrderNumber are ushort, so negative values are
/// rejected during deserialization.
/// </summary>
public class GrapeBatchMarcReferenceFieldInfo
{
    /// <summary>
    /// Récupère ou définit la valeur du code entête, d'origine ENT0.
    /// </summary>
    [JsonPropertyName("codeEntete")]
    [JsonReadOnly]
    public virtual string HeaderCode { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du champ référence de lot, d'origine REF0.
    /// </summary>
    [JsonPropertyName("champ")]
    public virtual string FieldName { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du numéro d'ordre du champ, d'origine ORD0.
    /// </summary>
    [JsonPropertyName("numero")]
    public virtual ushort OrderNumber { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du code windev, d'origine COMPOSANTWD.
    /// </summary>
    [JsonPropertyName("wdcode")]
    public virtual string WdCode { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la longueur forcée du champ, d'origine LONGUEUR.
    /// </summary>
    [JsonPropertyName("longueur")]
    public virtual ushort Length { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du mode de calcul du champ, d'origine MODECALCUL.
    /// </summary>
    [JsonPropertyName("modeCalcul")]
    public virtual ReferenceCalculationMode CalculationMode { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du type de changement, d'origine CHANGEMENT.
    /// </summary>
    [JsonPropertyName("typeChangement")]
    public virtual ReferenceChangeType ChangeType { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du mode d'édition plan chot, d'origine INDEDITPLANCHOT.
    /// </summary>
    [JsonPropertyName("editerSurPlanchot")]
    public virtual bool EditOnBatchSheet { get; set; }
}
