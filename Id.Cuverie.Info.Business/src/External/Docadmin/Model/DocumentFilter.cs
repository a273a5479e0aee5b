using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

/// <summary>
/// Search criteria for the document service. Property names set the JSON keys, so renaming a C#
/// property is safe, but changing a key is not.
/// </summary>
public class DocumentFilter
{
    [JsonPropertyName("cle")]
    public string Identifier { get; set; }

    [JsonPropertyName("numDca")]
    public string DcaNumber { get; set; }

    /// <summary>
    /// Champ 'NUMERO_FACTURE' de la table 'DOCU_FACTURE'.
    /// Utilisé pour l'association mouvement→document DOCADMIN et pour DeleteAssociatedDocuments.
    /// </summary>
    [JsonPropertyName("numFacture")]
    public string InvoiceNumber { get; set; }
    
    [JsonPropertyName("dateDebut")]
    public DateTime? FromDate { get; set; }

    [JsonPropertyName("dateFin")]
    public DateTime? ToDate { get; set; }

    /// <summary>
    /// Champ 'MOUVEMENT' de la table 'DOCU_FACTURE'
    /// </summary>
    [JsonPropertyName("codeMvt")]
    public string MovementCode { get; set; }
    
    /// <summary>
    /// Nullable so the filter can be left unset rather than forced to true or false.
    /// </summary>
    [JsonPropertyName("empreinte")]
    public bool? WithMark { get; set; }

    /// <summary>
    /// Magasin(s) concernés par l'export
    /// </summary>
    [JsonPropertyName("site")]
    public string Location { get; set; }
    
    /// <summary>
    /// Propriétaire(s) concerné(s) par l'export
    /// </summary>
    [JsonPropertyName("siteDest")]
    public string RecipientLocation { get; set; }

    /// <summary>
    /// Expéditeur(s) concernés par l'export
    /// </summary>
    [JsonPropertyName("expediteurs")]
    public IList<string> Senders { get; set; }
}
