/*
 * Full view of a deposit: its header fields followed by Details, the list of its
 * DepositDetailSnapshotInfo lines. Company, buyer and accounts are embedded summaries, not the
 * codes PaymentDeadlineInfo stores. DueDateNoticeInfo repeats several of these keys on each line:
 * societe, acheteur, compteSociete, modeReglement, typeAchatVente, dateValeur, dateRemise, etat
 * and motifSepa.
 */
using CalreRex.Info.Model.Facturation.Payment;
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Deposit;

/// <summary>
/// Remise avec ses lignes.
/// </summary>
public class DepositSnapshotInfo
{
    [JsonPropertyName("identifiant")]
    public string Identifier { get; set; }

    [JsonPropertyName("societe")]
    public CompanyAbstract? Company { get; set; }

    [JsonPropertyName("typeDocument")]
    public string DocumentType { get; set; }

    [JsonPropertyName("numeroDocument")]
    public string DocumentNumber { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleEdition")]
    public string EditingLabel { get; set; }

    [JsonPropertyName("acheteur")]
    public ThirdAbstract? Buyer { get; set; }

    [JsonPropertyName("modeReglement")]
    public PaymentMethodInfo PaymentMethod { get; set; }

    [JsonPropertyName("compteSociete")]
    public BankAccountOverview CompanyAccount { get; set; }

    [JsonPropertyName("typeAchatVente")]
    public PurchaseSaleType PsType { get; set; }

    [JsonPropertyName("modele")]
    public string Model { get; set; }

    /// <summary>
    /// The four dates are non-nullable DateOnly values; an absent key gives DateOnly.MinValue
    /// rather than null.
    /// </summary>
    [JsonPropertyName("dateDebut")]
    public DateOnly StartDate { get; set; }

    [JsonPropertyName("dateButoir")]
    public DateOnly Deadline { get; set; }

    [JsonPropertyName("dateValeur")]
    public DateOnly ValueDate { get; set; }

    [JsonPropertyName("dateRemise")]
    public DateOnly DepositDate { get; set; }

    [JsonPropertyName("etat")]
    public DepositState State { get; set; }

    [JsonPropertyName("protocoleBancaire")]
    public string BankProtocol { get; set; }

    /// <summary>
    /// The file name is kept as three separate parts, extension, name and prefix, and nothing here
    /// joins them.
    /// </summary>
    [JsonPropertyName("extensionFichier")]
    public string FileExtension { get; set; }

    [JsonPropertyName("nomFichier")]
    public string FileName { get; set; }

    [JsonPropertyName("prefixeFichier")]
    public string FilePrefix { get; set; }

    [JsonPropertyName("envoyee")]
    public bool Sent { get; set; }

    [JsonPropertyName("motifSepa")]
    public string SepaReason { get; set; }

    /// <summary>
    /// A bool flag, not a date, even though its key names a due date.
    /// </summary>
    [JsonPropertyName("dateEcheancePourAttestationRf")]
    public bool UseDueDateForRfAttestation { get; set; }

    [JsonReadOnly]
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }

    [JsonReadOnly]
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }

    /// <summary>
    /// Nothing initializes this list, so it can be null as well as empty.
    /// </summary>
    [JsonPropertyName("details")]
    public IList<DepositDetailSnapshotInfo> Details { get; set; }
}
