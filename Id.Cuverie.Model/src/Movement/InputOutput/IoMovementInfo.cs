/*
 * JSON model of an input/output movement. It carries the shared header, the presses visited and
 * the cistern compartments, and each compartment holds its analyses, composition, tank endings,
 * preassignments and added products. MovementKind goes through IsInput to tell inputs from other
 * kinds. The file also defines the search request, made of a filter and load options.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Cuverie.Model.Movement.Common;
using Id.Cuverie.Model.WineTank;

namespace Id.Cuverie.Model.Movement.InputOutput;

/// <summary>
/// Input or output movement: header, presses and cistern compartments.
/// </summary>
public class IoMovementInfo : AbstractMovementInfo
{
    /// <summary>
    /// IsInput is true for must entries, belon unloadings, wine entries and shipping plans, and
    /// false for every other kind.
    /// </summary>
    [JsonPropertyName("type")]
    public IoMovementKind MovementKind { get; set; }

    [JsonPropertyName("typeNum")]
    public IoMovementNumberType NumberKind { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("citerne")]
    public string Cistern { get; set; }

    [JsonPropertyName("chauffeur")]
    public string Driver { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? PlannedInstant { get; set; }

    /// <summary>
    /// LapNumber is a short, so a JSON value above 32767 cannot be read into it.
    /// </summary>
    [JsonPropertyName("numTour")]
    public short LapNumber { get; set; }

    [JsonPropertyName("enleve")]
    public bool IsTakenOff { get; set; }

    [JsonPropertyName("dateHeureArrivee")]
    public DateTime? ArrivalInstant { get; set; }

    [JsonPropertyName("numQuai")]
    public string PlatformNumber { get; set; }

    [JsonPropertyName("indPesee")]
    public string WeightFlag { get; set; }

    [JsonPropertyName("poids")]
    public decimal Weight { get; set; }

    [JsonPropertyName("dateHeureArriveeCiterne")]
    public DateTime? CisternArrivalInstant { get; set; }

    /// <summary>
    /// A single string under the key "tiers" and not a collection.
    /// </summary>
    [JsonPropertyName("tiers")]
    public string ThirdsList { get; set; }

    [JsonPropertyName("groupage")]
    public bool Grouping { get; set; }

    /// <summary>
    /// Kilometers is a decimal here, while the distance of a press, IoMovementPressInfo.Distance,
    /// is a string under the same key "kmTrajet".
    /// </summary>
    [JsonPropertyName("kmTrajet")]
    public decimal Kilometers { get; set; }

    [JsonPropertyName("majVolumeRegie")]
    public bool UpdateAdminVolume { get; set; }

    [JsonPropertyName("majVolumeReserve")]
    public bool UpdateReservedVolume { get; set; }

    [JsonPropertyName("statutOt")]
    public string WorkOrderStatus { get; set; }

    [JsonPropertyName("dateTransfertOt")]
    public DateTime? WorkOrderTransferInstant { get; set; }

    [JsonPropertyName("mouvementVinsClairs")]
    public string ClearWinesMovement { get; set; }

    /// <summary>
    /// On update, the analyses already stored are kept for the compartments sent again.
    /// </summary>
    [JsonPropertyName("conserverAnalyses")]
    public bool KeepPreviousSamples { get; set; }

    /// <summary>
    /// IoMovementInfoValidator checks no press, so null or empty presses pass validation.
    /// </summary>
    [JsonPropertyName("pressoirs")]
    public IList<IoMovementPressInfo> Presses { get; set; }

    /// <summary>
    /// Null and empty are handled the same way: either one yields the single failure about a
    /// missing compartment.
    /// </summary>
    [JsonPropertyName("compartiments")]
    public IList<IoMovementCisternCompartmentInfo> CisternCompartments { get; set; }
}

/// <summary>
/// One cistern compartment of an input/output movement, stored as one movement operation.
/// </summary>
public class IoMovementCisternCompartmentInfo
{
    [JsonPropertyName("numeroCompartiment")]
    public int CompartmentNumber { get; set; }

    [JsonPropertyName("operation")]
    public string Operation { get; set; }

    [JsonPropertyName("pigeage")]
    public decimal Pigeage { get; set; }

    [JsonPropertyName("revendication")]
    public string Claim { get; set; }

    /// <summary>
    /// The volumes of a compartment are decimals that read as 0 when their key is missing, so 0
    /// cannot be told apart from absent.
    /// </summary>
    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("volumeReel")]
    public decimal RealVolume { get; set; }

    [JsonPropertyName("volPerteProfit")]
    public decimal ProfitLossVolume { get; set; }

    [JsonPropertyName("perteProfitJustifie")]
    public bool ProfitLossJustified { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("observations2")]
    public string Observations2 { get; set; }

    [JsonPropertyName("partPressurage")]
    public string PressCustomData { get; set; }

    [JsonPropertyName("numPlomb")]
    public string LeadNumber { get; set; }

    [JsonPropertyName("numQuai")]
    public string Platform { get; set; }

    [JsonPropertyName("origineDestination")]
    public string OriginDestination { get; set; }

    /// <summary>
    /// A reference type with no default instance, so it stays null when the key is absent.
    /// </summary>
    [JsonPropertyName("controleLiberatoire")]
    public ReleaseControlInformations ReleaseControl { get; set; }

    [JsonPropertyName("analyses")]
    public IList<IoMovementSampleInfo> Analysis { get; set; }

    [JsonPropertyName("composition")]
    public IList<IoMovementCompartmentCompositionInfo> Composition { get; set; }

    /// <summary>
    /// The JSON key is "cuves", while the property is named Endings.
    /// </summary>
    [JsonPropertyName("cuves")]
    public IList<IoMovementLineEnd> Endings { get; set; }

    [JsonPropertyName("preaffs")]
    public IList<IoMovementPreassignmentInfo> Preassignments { get; set; }

    [JsonPropertyName("ajoutProduitsOenologiques")]
    public IList<IoOenologicalProductAddingInfo> OenologicalProductAddings { get; set; }
}

/// <summary>
/// Origin of the grapes or must carried in a compartment.
/// </summary>
public class IoMovementCompartmentCompositionInfo
{
    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    [JsonPropertyName("cru")]
    public string Vineyard { get; set; }

    [JsonPropertyName("cepage")]
    public string GrapeVariety { get; set; }

    [JsonPropertyName("typeFraction")]
    public string FractionType { get; set; }

    [JsonPropertyName("appellation")]
    public string Appellation { get; set; }

    [JsonPropertyName("origine")]
    public string Origin { get; set; }

    [JsonPropertyName("annee")]
    public string ProductYear { get; set; }

    [JsonPropertyName("numeroMarc")]
    public string MarcNumber { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("societe")]
    public string Company { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }
}

/// <summary>
/// Tank side of a compartment: the destination of an input, the origin of an output.
/// </summary>
public class IoMovementLineEnd : MovementLineEnd
{
    [JsonPropertyName("etatCuve")]
    public OpenCloseState WineTankState { get; set; }
}

/// <summary>
/// A tank preassignment on a compartment. Its WineTankState is an OpenCloseState, while the stored
/// preassignment, MovementPreaffectationInfo, uses ExtendedOpenCloseState, so moving between the
/// two means converting the state.
/// </summary>
public class IoMovementPreassignmentInfo
{
    [JsonPropertyName("cuve")]
    public string WineTank { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("validee")]
    public bool Valid { get; set; }

    [JsonPropertyName("etatCuve")]
    public OpenCloseState WineTankState { get; set; }
}

/// <summary>
/// One press visited by the movement, numbered by group. Its travel time is nullable and its
/// distance is text.
/// </summary>
public class IoMovementPressInfo
{
    [JsonPropertyName("numeroGroupe")]
    public int GroupNumber { get; set; }

    [JsonPropertyName("tiers")]
    public string Third { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? PlannedInstant { get; set; }

    /// <summary>
    /// System.Text.Json writes a TimeSpan in its constant format, for example 01:30:00 for an hour
    /// and a half.
    /// </summary>
    [JsonPropertyName("dureeTrajet")]
    public TimeSpan? TravelTime { get; set; }

    [JsonPropertyName("kmTrajet")]
    public string Distance { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("observationsAnalyses")]
    public string SampleObservations { get; set; }

    /// <summary>
    /// These criteria use MarcQualityCriteriaInfo from the Movement namespace, not the class of the
    /// same name in the Marc model.
    /// </summary>
    [JsonPropertyName("criteresMarcs")]
    public IList<Movement.MarcQualityCriteriaInfo> MarcCriteria { get; set; }
}

/// <summary>
/// Analysis value of a compartment, kept as text.
/// </summary>
public class IoMovementSampleInfo
{
    [JsonPropertyName("code")]
    public string SampleCode { get; set; }

    [JsonPropertyName("valeur")]
    public string SampleValue { get; set; }
}

/// <summary>
/// Adds nothing to the shared product-adding base. It only gives the input/output model a type of
/// its own.
/// </summary>
public class IoOenologicalProductAddingInfo : AbstractOenologicalProductAddingInfo
{
}

/// <summary>
/// Search request of input/output movements.
/// </summary>
public class IoMovementFindModel
{
    /// <summary>
    /// Both parts are nullable, so a request body without a filter or options reads as null here.
    /// </summary>
    [JsonPropertyName("filter")]
    public IoMovementFilter? Filter { get; set; }

    [JsonPropertyName("options")]
    public MovementOptions? Options { get; set; }
}

public class IoMovementFilter
{
    /// <summary>
    /// Filters on the number type, not on the movement kind, even though the JSON key is "type", as
    /// for MovementKind on the movement.
    /// </summary>
    [JsonPropertyName("type")]
    public IoMovementNumberType? MovementType { get; set; }

    [JsonPropertyName("dateDebut")]
    public DateTime? StartDate { get; set; }

    [JsonPropertyName("dateFin")]
    public DateTime? EndDate { get; set; }

    [JsonPropertyName("citerne")]
    public string Cistern { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    /// <summary>
    /// A three-state value, so null is distinct from false.
    /// </summary>
    [JsonPropertyName("valide")]
    public bool? ValidState { get; set; }
}
