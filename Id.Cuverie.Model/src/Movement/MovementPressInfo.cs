/*
 * Flat records for the rows linked to a movement: presses visited, analysis values, tank
 * preassignments and tank links. Each record carries the movement number, and those tied to an
 * operation also carry the operation number. They match the input/output shapes, but they hold
 * their keys themselves and store some numbers as strings.
 */
using System.Text.Json.Serialization;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Model.Movement;

/// <summary>
/// Press visited by a movement (table mvtpre).
/// </summary>
public class MovementPressInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    /// <summary>
    /// GroupNumber is a string here but an int in IoMovementPressInfo, so moving between the two
    /// parses or formats it, and a non-numeric value cannot go back to an int.
    /// </summary>
    [JsonPropertyName("numeroGroupe")]
    public string GroupNumber { get; set; }

    [JsonPropertyName("type")]
    public string MovementKind { get; set; }

    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? PlannedInstant { get; set; }

    [JsonPropertyName("dureeTrajet")]
    public TimeSpan? TravelTime { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("kmTrajet")]
    public string Distance { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("observationsAnalyses")]
    public string SampleObservations { get; set; }

    /// <summary>
    /// The unqualified MarcQualityCriteriaInfo resolves to the class in this Movement namespace,
    /// the same one that IoMovementPressInfo names explicitly.
    /// </summary>
    [JsonPropertyName("criteresMarcs")]
    public IList<MarcQualityCriteriaInfo> MarcCriteria { get; set; }
}

/// <summary>
/// Analysis value entered on a movement operation (table mvtana).
/// </summary>
public class MovementSampleInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    [JsonPropertyName("numeroOperation")]
    public string OperationNumber { get; set; }

    [JsonPropertyName("code")]
    public string SampleCode { get; set; }

    [JsonPropertyName("valeur")]
    public string SampleValue { get; set; }
}

/// <summary>
/// Tank preassignment of a movement operation (table mvtaff).
/// </summary>
public class MovementPreaffectationInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    [JsonPropertyName("numeroOperation")]
    public string OperationNumber { get; set; }

    [JsonPropertyName("numeroLigne")]
    public string LineNumber { get; set; }

    [JsonPropertyName("dateMouvement")]
    public DateTime? MovementDate { get; set; }

    [JsonPropertyName("cuve")]
    public string WineTank { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    /// <summary>
    /// Uses ExtendedOpenCloseState, where the input/output preassignment uses OpenCloseState.
    /// </summary>
    [JsonPropertyName("etatCuve")]
    public ExtendedOpenCloseState WineTankState { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("validee")]
    public bool Validee { get; set; }
}

/// <summary>
/// Tank linked to a movement operation, with its product.
/// </summary>
public class MovementTankLinkInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    [JsonPropertyName("numeroOperation")]
    public string OperationNumber { get; set; }

    [JsonPropertyName("cuve")]
    public string WineTank { get; set; }

    [JsonPropertyName("codeProduit")]
    public string ProductCode { get; set; }

    /// <summary>
    /// Holds the full product record next to ProductCode, and nothing here keeps the two in step.
    /// </summary>
    [JsonPropertyName("produit")]
    public Product.ProductInfo Product { get; set; }

    /// <summary>
    /// A decimal that reads as 0 when the key is missing.
    /// </summary>
    [JsonPropertyName("volumeTransfere")]
    public decimal TransferredVolume { get; set; }

    [JsonPropertyName("echantillon")]
    public string Sample { get; set; }

    [JsonPropertyName("mouvementVidange")]
    public string EmptyingMovement { get; set; }
}
