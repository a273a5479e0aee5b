/*
 * Header of a DOCADMIN document as returned by DocumentServices/find, bound through the
 * JsonPropertyName names, with nested blocks for parties, transport, mark, transfer, cancellation
 * and gamma. DocadminReceiptInterface reads Identifier to address a document by unique key. It
 * reads MovementCode, DcaNumber, Mark and Gamma to decide between deletion and marking, and
 * patches numFacture and etatPlanChargement by their JSON names.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

public class DocumentHeaderInfo
{
    /// <summary>
    /// Sent back as its decimal string, with kind UniqueKey, when a document is patched or
    /// bulk-deleted.
    /// </summary>
    [JsonPropertyName("cle")]
    public uint Identifier { get; set; }
    
    /// <summary>
    /// Champ 'SOCIETE' dans la table 'DOCU_FACTURE'
    /// </summary>
    [JsonPropertyName("societe")]
    public string Company { get; set; }

    [JsonPropertyName("groupe")]
    public string Group { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("initiales")]
    public string Initials { get; set; }

    [JsonPropertyName("initialesModification")]
    public string InitialsModification { get; set; }

    /// <summary>
    /// DeleteAssociation counts a value that is empty after trimming spaces as no DCA assigned.
    /// </summary>
    [JsonPropertyName("numDca")]
    public string DcaNumber { get; set; }

    /// <summary>
    /// Links a document to a movement: CreateAssociation writes the effective movement number here
    /// and RemoveAssociation writes '.'.
    /// </summary>
    [JsonPropertyName("numFacture")]
    public string InvoiceNumber { get; set; }

    [JsonPropertyName("dateHeureReception")]
    public DateTime? ReceptionInstant { get; set; }

    [JsonPropertyName("dateFacture")]
    public DateTime? InvoiceDate { get; set; }

    [JsonPropertyName("refClient")]
    public string CustomerReference { get; set; }

    /// <summary>
    /// A value of exactly "P", compared case-sensitively, is the first condition for deletion in
    /// DeleteAssociation.
    /// </summary>
    [JsonPropertyName("codeMvt")]
    public string MovementCode { get; set; }

    [JsonPropertyName("natureDoc")]
    public string DocumentNature { get; set; }

    [JsonPropertyName("informations")]
    public string Informations { get; set; }
    
    [JsonPropertyName("acquitte")]
    public bool Acquitted { get; set; }

    [JsonPropertyName("expediteur")]
    public DocumentSenderInfo Sender { get; set; }
    
    [JsonPropertyName("codeRepresentant")]
    public string AgentCode { get; set; }
    
    [JsonPropertyName("destinataire")]
    public DocumentRecipientInfo Recipient { get; set; }
    
    [JsonPropertyName("livraison")]
    public DocumentDeliveryInfo Delivery { get; set; }
    
    [JsonPropertyName("transit")]
    public DocumentTransitInfo Transit { get; set; }
    
    [JsonPropertyName("transporteur")]
    public DocumentCarrierInfo Carrier { get; set; }

    [JsonPropertyName("dateDoc")]
    public DateTime? DocumentDate { get; set; }
    
    [JsonPropertyName("lieuDoc")]
    public string Location { get; set; }

    [JsonPropertyName("modeleDouanes")]
    public string CustomsModel { get; set; }
    
    [JsonPropertyName("numeroDouanes")]
    public string CustomsNumber { get; set; }
    
    [JsonPropertyName("transport")]
    public DocumentTransportInfo Transport { get; set; }

    /// <summary>
    /// This field, Liters, Bottles, RightsPaid and the booleans default to zero or false when
    /// absent, but a JSON null for them makes deserialization throw.
    /// </summary>
    [JsonPropertyName("topEdition")]
    public short EditionFlag { get; set; }

    /// <summary>
    /// For a document to be deleted, DeleteAssociation requires Mark.Mark and Mark.MutationMark to
    /// be zero and Mark.Crau to be empty.
    /// </summary>
    [JsonPropertyName("empreinte")]
    public DocumentMarkInfo Mark { get; set; }

    [JsonPropertyName("litres")]
    public double Liters { get; set; }
    
    [JsonPropertyName("bouteilles")]
    public double Bottles { get; set; }
    
    [JsonPropertyName("transfert")]
    public DocumentTransferInfo Transfer { get; set; }
    
    [JsonPropertyName("commentaires")]
    public string Comments { get; set; }
    
    [JsonPropertyName("traceCreation")]
    public DateTime? CreationTrace { get; set; }
    
    [JsonPropertyName("traceModification")]
    public DateTime? ModificationTrace { get; set; }

    [JsonPropertyName("droitsAcquites")]
    public byte RightsPaid { get; set; }

    [JsonPropertyName("saisieExterieure")]
    public bool ExternalInput { get; set; }
    
    [JsonPropertyName("acquitExport")]
    public bool ExportReceipt { get; set; }

    [JsonPropertyName("garantie")]
    public string Garanty { get; set; }
    
    [JsonPropertyName("dateRetour")]
    public DateTime? ReturnDate { get; set; }
    
    [JsonPropertyName("annulation")]
    public DocumentCancelationInfo Cancelation { get; set; }

    [JsonPropertyName("codeApurement")]
    public string ClearanceCode { get; set; }
    
    [JsonPropertyName("societeDestination")]
    public string DestinationCompany { get; set; }
    
    [JsonPropertyName("siteDestination")]
    public string DestinationLocation { get; set; }

    [JsonPropertyName("libellePreValide")]
    public string PreValidatedLabel { get; set; }

    [JsonPropertyName("origine")]
    public string Origin { get; set; }
    
    [JsonPropertyName("gamma")]
    public DocumentGammaInfo Gamma { get; set; }
    
    /// <summary>
    /// UpdateState sets this to 'S' on documents that cannot be deleted, when
    /// TopRankingCeilingLimit is positive.
    /// </summary>
    [JsonPropertyName("etatPlanChargement")]
    public string ShippingPlanState { get; set; }
}
