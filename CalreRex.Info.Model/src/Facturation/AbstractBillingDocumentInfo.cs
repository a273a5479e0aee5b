/*
 * Holds the common header of a billing document as exchanged in JSON, mapping each English
 * property to a French JSON key. Besides identifiers, labels and type codes, it points to three
 * Third objects: InvoicedThird, Buyer and Press.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// Abstract, so only a derived class can be instantiated or deserialized into. Every member is a
/// nullable string or Third except OrderNumber and BillingDate.
/// </summary>
public abstract class AbstractBillingDocumentInfo {

    [JsonPropertyName("identifiant")]
    public String? Identifier { get; set; }

    [JsonPropertyName("societe")]
    public String? Company { get; set; }

    [JsonPropertyName("annee")]
    public String? Year { get; set; }

    /// <summary>
    /// Value type: stays 0 when the JSON omits numOrdre, so a zero cannot be told apart from a
    /// missing number.
    /// </summary>
    [JsonPropertyName("numOrdre")]
    public UInt32 OrderNumber { get; set; }

    [JsonPropertyName("typeAV")]
    public String? BuySellType { get; set; }

    [JsonPropertyName("typeTiers")]
    public String? ThirdType { get; set; }

    [JsonPropertyName("modele")]
    public String? Model { get; set; }

    [JsonPropertyName("typeDoc")]
    public String? DocumentType { get; set; }

    [JsonPropertyName("numDoc")]
    public String? DocumentNumber { get; set; }

    /// <summary>
    /// Not nullable: an absent dateDoc leaves DateTime.MinValue rather than null.
    /// </summary>
    [JsonPropertyName("dateDoc")]
    public DateTime BillingDate { get; set; }

    [JsonPropertyName("libelle1")]
    public String? Label1 { get; set; }

    [JsonPropertyName("libelle2")]
    public String? Label2 { get; set; }

    [JsonPropertyName("tiersFac")]
    public Third? InvoicedThird { get; set; }

    [JsonPropertyName("tiersAch")]
    public Third? Buyer { get; set; }

    [JsonPropertyName("tiersPrs")]
    public Third? Press { get; set; }

    [JsonPropertyName("ventilationRib")]
    public String? RibVentilation { get; set; }

    [JsonPropertyName("libelleTypeDoc")]
    public String? DocumentTypeLabel { get; set; }

}
