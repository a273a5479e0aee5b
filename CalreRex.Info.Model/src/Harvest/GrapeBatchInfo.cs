using System.Text.Json.Serialization;

using CalreRex.Info.Model.Base;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Décrit les informations d'identification et détails d'un lot.
/// </summary>
public class GrapeBatchInfo : ICloneable
{
    /// <summary>
    /// Récupère ou définit la valeur de l'année du lot.
    /// </summary>
    [JsonPropertyName("annee")]
    public virtual string Year { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du centre du lot.
    /// </summary>
    [JsonPropertyName("centre")]
    public virtual string Center { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du numéro du lot.
    /// </summary>
    [JsonPropertyName("numero")]
    public virtual string Number { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du mode de mise bascule du lot.
    /// </summary>
    [JsonPropertyName("bascule")]
    public virtual string WeighingMachine { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du quai du lot.
    /// </summary>
    [JsonPropertyName("ligneQuai")]
    public virtual ushort DockLineNumber { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du libelle du lot.
    /// </summary>
    [JsonPropertyName("libelle")]
    public virtual string Label { get; set; }
    
    
    /// <summary>
    /// Récupère ou définit la valeur de la référence du lot.
    /// </summary>
    [JsonPropertyName("reference")]
    [JsonReadOnly]
    public virtual string? Reference { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur du type du lot.
    /// </summary>
    [JsonPropertyName("typeLot")]
    public virtual BatchType BatchType { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du type de livraison du lot.
    /// </summary>
    [JsonPropertyName("typeLivraison")]
    public virtual DeliveryType DeliveryType { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la date et heure du début de pesée du lot.
    /// </summary>
    [JsonPropertyName("debutPesee")]
    [JsonReadOnly]
    public virtual DateTime? WeighingStart { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la date et heure de la fin de pesée du lot.
    /// </summary>
    [JsonPropertyName("finPesee")]
    [JsonReadOnly]
    public virtual DateTime? WeighingEnd { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du numéro de marc associé.
    /// </summary>
    [JsonPropertyName("marc")]
    [JsonReadOnly]
    public virtual string? MarcNumber { get; set; }

    /// <summary>
    /// Récupère ou définit le libellé du produit associé au lot.
    /// </summary>
    [JsonPropertyName("produit")]
    public virtual string Product { get; set; }
        
    /// <summary>
    /// Récupère ou définit le libellé du cépage associé au lot.
    /// </summary>
    [JsonPropertyName("cepage")]
    public virtual string? GrapeVariety { get; set; }
        
    /// <summary>
    /// Récupère ou définit le libellé de la commune associée au lot.
    /// </summary>
    [JsonPropertyName("commune")]
    public virtual string Town { get; set; }
        
    /// <summary>
    /// Récupère ou définit le libellé du regroupement cruGrandCru associée au lot.
    /// </summary>
    [JsonPropertyName("regroupementCru")]
    public virtual string VintageGroup { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du destinataire majoritaire du lot.
    /// </summary>
    [JsonPropertyName("destinatireMajoritaire")]
    [JsonReadOnly]
    public virtual string MajorRecipient { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur de la capacité du lot.
    /// </summary>
    [JsonPropertyName("capacite")]
    public virtual decimal Capacity { get; set; }
        
    /// <summary>
    /// Récupère ou définit la valeur des kilos livrés à l'instant des données retournées.
    /// </summary>
    [JsonPropertyName("kilosLivres")]
    [JsonReadOnly]
    public virtual decimal DeliveredKilos { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur des caisses livrées à l'instant des données retournées.
    /// </summary>
    [JsonPropertyName("caissesLivrees")]
    [JsonReadOnly]
    public virtual uint DeliveredCrates { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur d'indicateur autorisant une réédition des bons de pesée associés (défaut: true).
    /// </summary>
    [JsonPropertyName("edite")]
    [JsonReadOnly]
    public virtual bool Edited { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la particularité 1 du lot.
    /// </summary>
    [JsonPropertyName("particularite1")]
    public virtual string? CustomData1 { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la particularité 2 du lot.
    /// </summary>
    [JsonPropertyName("particularite2")]
    public virtual string? CustomData2 { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la particularité 3 du lot.
    /// </summary>
    [JsonPropertyName("particularite3")]
    public virtual string? CustomData3 { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la particularité 4 du lot.
    /// </summary>
    [JsonPropertyName("particularite4")]
    public virtual string? CustomData4 { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la particularité 5 du lot.
    /// </summary>
    [JsonPropertyName("particularite5")]
    public virtual string? CustomData5 { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du numéro de ligne de la travée du lot.
    /// </summary>
    [JsonPropertyName("travee")]
    public virtual ushort TraveeLineNumber { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur de la note qualité, d'origine "NOTEQUALITE".
    /// </summary>
    [JsonPropertyName("noteQualite")]
    public virtual string? QualityNotation { get; set; }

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
    /// Récupère ou définit la collection des destinataires associés au lot.
    /// </summary>
    [JsonPropertyName("destinataires")]
    public virtual IList<GrapeBatchRecipient>? Recipients { get; set; }

    /// <summary>
    /// Retourne une copie de l'instance courante.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        // Shallow copy: Recipients and the strings are shared with the source. Adding to or
        // removing from the clone's Recipients list also changes the original. Replace the list
        // before editing a clone on its own.
        return MemberwiseClone();
    }
}
