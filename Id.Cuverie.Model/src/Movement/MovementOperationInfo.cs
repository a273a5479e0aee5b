/*
 * Describes one operation of a movement and is the hub of its nested data: samples, compartments,
 * transfer lines, preassignments, oenological product additions and tank links, each a list under
 * its own JSON key. Scalar fields hold the operation's amounts as decimals and counts, with codes
 * and free text as strings.
 */
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Model.WineTank;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MovementOperationInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber{ get; set; }

    [JsonPropertyName("numeroOperation")]
    public string OperationNumber{ get; set; }

    [JsonPropertyName("operation")]
    public string Operation{ get; set; }

    [JsonPropertyName("dateHeureOperation")]
    public DateTime? DateHeureOperation{ get; set; }

    [JsonPropertyName("pigeage")]
    public decimal Pigeage{ get; set; }

    [JsonPropertyName("codeDivers")]
    public string MiscCode{ get; set; }

    [JsonPropertyName("revendication")]
    public string Claim{ get; set; }

    [JsonPropertyName("kilos")]
    public decimal Kilos{ get; set; }

    [JsonPropertyName("coeffConversion")]
    public string ConversionCoefficient{ get; set; }

    /// <summary>
    /// Volume and RealVolume are held side by side; nothing here derives one from the other or from
    /// ProfitLossVolume, so each must be set by whoever fills the object.
    /// </summary>
    [JsonPropertyName("volume")]
    public decimal Volume{ get; set; }

    [JsonPropertyName("volumeReel")]
    public decimal RealVolume{ get; set; }

    /// <summary>
    /// TanksCount is an int while the person counts below are decimals, so JSON for those counts
    /// may carry fractions and still bind.
    /// </summary>
    [JsonPropertyName("nbCuves")]
    public int TanksCount{ get; set; }

    [JsonPropertyName("volPerteProfit")]
    public decimal ProfitLossVolume{ get; set; }

    [JsonPropertyName("perteProfitJustifie")]
    public bool ProfitLossJustified{ get; set; }

    [JsonPropertyName("typeAssemblage")]
    public string AssemblyType{ get; set; }

    [JsonPropertyName("projetAssemblage")]
    public string AssemblyProject{ get; set; }

    [JsonPropertyName("nbPersonnesPreparation")]
    public decimal PreparationPersonsCount{ get; set; }

    [JsonPropertyName("nbPersonnesExecution")]
    public decimal ExecutionPersonsCount{ get; set; }

    [JsonPropertyName("observations")]
    public string Observations{ get; set; }

    [JsonPropertyName("observations2")]
    public string Observations2{ get; set; }

    [JsonPropertyName("lotMixtion")]
    public string MixtionBatchNumber{ get; set; }

    [JsonPropertyName("partPressurage")]
    public string PressCustomData{ get; set; }

    [JsonPropertyName("preaffecte")]
    public bool Preassigned{ get; set; }

    [JsonPropertyName("preaffSuppr")]
    public string PreassignDeletion{ get; set; }

    [JsonPropertyName("numPlomb")]
    public string LeadNumber{ get; set; }

    [JsonPropertyName("numQuai")]
    public string Platform{ get; set; }

    [JsonPropertyName("analyses")]
    public IList<MovementSampleInfo> Analysis{ get; set; }

    /// <summary>
    /// Bound to the key "compartiements" exactly; a payload using a different key leaves
    /// Compartments null.
    /// </summary>
    [JsonPropertyName("compartiements")]
    public IList<MovementCompartmentInfo> Compartments{ get; set; }

    [JsonPropertyName("lignes")]
    public IList<MovementLineInfo> Lines{ get; set; }

    [JsonPropertyName("preaffs")]
    public IList<MovementPreaffectationInfo> Preassignments { get; set; }

    [JsonPropertyName("ajoutProduitsOenologiques")]
    public IList<MovementOenologicalProductAddingInfo> OenologicalProductAddings { get; set; }

    /// <summary>
    /// The only collection declared as List rather than IList; deserialization fills either kind
    /// with a List, and every list in this class stays null when its key is missing.
    /// </summary>
    [JsonPropertyName("liensCuve")]
    public List<MovementTankLinkInfo> TankLinks { get; set; }
}
