/*
 * Gamma block of a DOCADMIN document header, bound from its "gamma" JSON object through the
 * JsonPropertyName names. DeleteAssociation reads only State: a State that is empty after trimming
 * spaces is one of the conditions for a document to be deleted rather than marked 'S'.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

public class DocumentGammaInfo
{
    [JsonPropertyName("etat")]
    public string State { get; set; }

    [JsonPropertyName("topSolde")]
    public string ClearanceFlag { get; set;  }

    [JsonPropertyName("accisesLivraison")]
    public string ExciseDelivery { get; set;  }

    [JsonPropertyName("typeOrigine")]
    public string OriginType { get; set;  }

    [JsonPropertyName("bureauImport")]
    public string ImportOfficeReference { get; set; }

    [JsonPropertyName("typeDestination")]
    public string DestinationType { get; set; }

    [JsonPropertyName("bureauExport")]
    public string ExportOfficeReference { get; set; }

    [JsonPropertyName("numTvaTransporteur")]
    public string CarrierVatNumber { get; set; }

    [JsonPropertyName("numTvaOrganisateurTransport")]
    public string TransportOrganizationVatNumber { get; set; }

    [JsonPropertyName("organisateurTransport")]
    public string TransportOrganization { get; set; }

    [JsonPropertyName("typeGarant")]
    public string GuarantorType { get; set; }

    [JsonPropertyName("dateAnnulation")]
    public DateTime? CancelationDate { get; set; }

    [JsonPropertyName("raisonAnnulation")]
    public string CancelationReason { get; set; }

    [JsonPropertyName("transmissionExpediteur")]
    public string SenderTransmission { get; set; }

    [JsonPropertyName("transmissionDestinataire")]
    public string RecipientTransmission { get; set; }

    /// <summary>
    /// DocumentType, RefundFlag and ErpFlag are non-nullable value types. A missing JSON property
    /// leaves them at 0 or false, while an explicit JSON null makes System.Text.Json throw during
    /// deserialization.
    /// </summary>
    [JsonPropertyName("typeDocument")]
    public int DocumentType { get; set; }

    [JsonPropertyName("refDeclaration")]
    public string StatementReference { get; set; }

    [JsonPropertyName("dateDeclaration")]
    public DateTime? StatementDate { get; set; }

    [JsonPropertyName("indicateurRemboursement")]
    public byte RefundFlag { get; set; }

    [JsonPropertyName("refCertificats")]
    public string CertificatesReference { get; set; }

    [JsonPropertyName("topGestCom")]
    public bool ErpFlag { get; set; }

    [JsonPropertyName("descCertificats")]
    public string CertificatsDescription { get; set; }
}
