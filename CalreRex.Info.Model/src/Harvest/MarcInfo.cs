using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest;

/// <summary>
/// Pomace (marc) record built from its originating lot. JSON names are mixed: "etat " has a
/// trailing space and "Fractionnement" starts with a capital letter. Clients must match both
/// exactly, and renaming either one breaks the existing payloads. Capacity, DeliveredQuantity and
/// CratesCount are longs, while the volumes and degree are doubles.
/// </summary>
public class MarcInfo
{
    /// <summary>
    /// Récupère ou définit la valeur de l'année du lot d'origine, d'origine ANNEE.
    /// </summary>
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du centre du lot d'origine, d'origine CENTREACTIVITE.
    /// </summary>
    [JsonPropertyName("centre")]
    public string Center { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du numéro du lot d'origine, d'origine NUMEROLOTENTREE.
    /// </summary>
    [JsonPropertyName("numero")]
    public string Number { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du libelle du lot d'origine, d'origine LIBELLELOTENTREE.
    /// </summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'étape courante du lot d'origine, d'origine ETAPE.
    /// </summary>
    [JsonPropertyName("etat ")]
    public string Step { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du pressoir traité, d'origine PRESSOIR.
    /// </summary>
    [JsonPropertyName("pressoir")]
    public string Press { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'état du fractionnement du marc, d'origine FRACTIONNEMENT.
    /// </summary>
    [JsonPropertyName("Fractionnement")]
    public string Fracion { get; set; }

    /// <summary>
    /// Reference of the lot the pomace came from, sent as "lotRef".
    /// </summary>
    [JsonPropertyName("lotRef")]
    public string BatchReference { get; set; }

    /// <summary>
    /// Start of the pomace processing. Null when it has not started.
    /// </summary>
    [JsonPropertyName("debut")]
    public DateTime? StartDatetime { get; set; }
    
    /// <summary>
    /// End of the pomace processing. Null while it is still running.
    /// </summary>
    [JsonPropertyName("fin")]
    public DateTime? EndDatetime { get; set; }

    /// <summary>
    /// Settling time. Null when settling has not taken place.
    /// </summary>
    [JsonPropertyName("debourbage")]
    public DateTime? SettlingDatetime { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur de la clé du produit du lot d'origine, d'origine wdStockproduit<produit—centreactivité>.
    /// </summary>
    [JsonPropertyName("produit")]
    public string Product { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur de la commune du lot d'origine.
    /// </summary>
    [JsonPropertyName("commune")]
    public string Town { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du cépage du lot d'origine.
    /// </summary>
    [JsonPropertyName("cepage")]
    public string GrapeVariety { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du classement majoritaire du lot d'origine.
    /// </summary>
    [JsonPropertyName("classementMajoritaire")]
    public string MajorRanking { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du produit majoritaire du lot d'origine.
    /// </summary>
    [JsonPropertyName("produitMajoritaire")]
    public string MajorProduct { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du destinataire majoritaire du lot d'origine.
    /// </summary>
    [JsonPropertyName("destinataireMajoritaire")]
    public string MajorRecipient { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du type de livraison du lot d'origine.
    /// </summary>
    [JsonPropertyName("typeAR")]
    public string DeliveryType { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du volume du lot d'origine, d'origine VOLUME.
    /// </summary>
    [JsonPropertyName("volume")]
    public double Volume { get; set; }

    /// <summary>
    ///  Récupère ou définit la valeur du volume des rebêches du marc, d'origine VOLUMEREBECHE.
    /// </summary>
    [JsonPropertyName("rebeches")]
    public double RebechesVolume { get; set; }
    
    /// <summary>
    /// Récupère ou définit la valeur du volume des bourbes du marc d'origine, VOLUMEBOURBE.
    /// </summary>
    [JsonPropertyName("bourbes")]
    public double MudVolume { get; set; }
    /// <summary>
    /// Récupère ou définit la valeur du degré du marc d'origine, d'origine DEGRE.
    /// </summary>
    [JsonPropertyName("degre")]
    public double Degree { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la contenance du marc, d'origine CONTENANCE.
    /// </summary>
    [JsonPropertyName("capacite")]
    public long Capacity { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la quantité déjà livrée du marc, d'origine QUANTITELIVREE.
    /// </summary>
    [JsonPropertyName("qteLivree")]
    public long DeliveredQuantity { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du nombre de caisses du marc.
    /// </summary>
    [JsonPropertyName("nbCaisses")]
    public long CratesCount { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur autorisant la réédition (true, défaut) ou non (false) des bons de pesée, d'origine INDEMISSIONPESEE.
    /// </summary>
    [JsonPropertyName("reedition")]
    public bool MustEdit { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur du flag autorisant la modification du CRU (booléen, défaut: true), d'origine BOOLSUPPCRUACHATMARC.
    /// </summary>
    [JsonPropertyName("cruModifie")]
    public bool VintageModified { get; set; }

    /// <summary>
    /// Custom data slots 1 to 5 use the same JSON names as GrapeBatchInfo. Here they are
    /// non-nullable strings, but deserialization still yields null when a slot is missing.
    /// </summary>
    [JsonPropertyName("particularite1")]
    public string CustomData1 { get; set; }
    [JsonPropertyName("particularite2")]
    public string CustomData2 { get; set; }
    [JsonPropertyName("particularite3")]
    public string CustomData3 { get; set; }
    [JsonPropertyName("particularite4")]
    public string CustomData4 { get; set; }
    [JsonPropertyName("particularite5")]
    public string CustomData5 { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de la note qualité du marc, d'origine NOTEQUALITE.
    /// </summary>
    [JsonPropertyName("noteQualite")]
    public string QualityNotation { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'heure de début de pesée du marc, d'origine HEUREDEBUTPESEE.
    /// </summary>
    [JsonPropertyName("debutPesee")]
    public DateTime? WeighingStartDatetime { get; set; }

    /// <summary>
    /// Récupère ou définit la valeur de l'heure de fin de pesée du marc.
    /// </summary>
    [JsonPropertyName("finPesee")]
    public DateTime? WeighingEndDatetime { get; set; }
}
