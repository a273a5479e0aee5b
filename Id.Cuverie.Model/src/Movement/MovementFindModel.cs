/*
 * Defines the request and result shapes of a movement search. MovementFindModel pairs a
 * MovementFilter with options, MovementPreaffectationFilter nests inside that filter, and
 * MovementInfo is one movement header whose Operations list leads down to lines, compartments,
 * samples and other per-operation rows. The C# names often differ from the French JSON keys set by
 * JsonPropertyName, and only those keys matter on the wire. Non-nullable bool and decimal members
 * bind to false and 0 when a key is absent.
 */
using Id.Cuverie.Model.Marc;
using Id.Cuverie.Model.WineTank;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MovementPreaffectationFilter
{
    /// <summary>
    /// Nullable, so three states are possible: null when the key is omitted or null, true, or
    /// false.
    /// </summary>
    [JsonPropertyName("preaffValidees")]
    public bool? WithValidatedPreaffectation { get; set; }
}

public class MovementFindModel
{
    /// <summary>
    /// Both properties are nullable and lowercase in C#; their JSON keys are set explicitly, so the
    /// C# casing has no effect on serialization.
    /// </summary>
    [JsonPropertyName("filter")]
    public MovementFilter? filter { get; set; }

    [JsonPropertyName("options")]
    public MovementOptions? options { get; set; }
}

public class MovementInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    [JsonPropertyName("type")]
    public string MovementKind { get; set; }

    [JsonPropertyName("typeNum")]
    public string NumberKind { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>
    /// Each instant is a separate nullable DateTime; any of them can be null independently of the
    /// others and of flags such as IsTakenOff or Confirmed.
    /// </summary>
    [JsonPropertyName("dateHeure")]
    public DateTime? MovementInstant { get; set; }

    [JsonPropertyName("compteurSerie")]
    public string SeriesCounter { get; set; }

    [JsonPropertyName("annee")]
    public string Year { get; set; }

    [JsonPropertyName("citerne")]
    public string Cistern { get; set; }

    [JsonPropertyName("chauffeur")]
    public string Driver { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? PlannedInstant { get; set; }

    [JsonPropertyName("numTour")]
    public string LapNumber { get; set; }

    [JsonPropertyName("enleve")]
    public bool IsTakenOff { get; set; }

    [JsonPropertyName("dateHeureArrivee")]
    public DateTime? ArrivalInstant { get; set; }

    [JsonPropertyName("numQuai")]
    public string PlatformNumber { get; set; }

    [JsonPropertyName("indPesee")]
    public string WeightFlag { get; set; }

    [JsonPropertyName("transfertDocadmin")]
    public bool DocadminTransfer { get; set; }

    /// <summary>
    /// Weight, Volume and Kilometers are decimals, so they keep exact decimal fractions, but an
    /// omitted key reads as 0.
    /// </summary>
    [JsonPropertyName("poids")]
    public decimal Weight { get; set; }

    /// <summary>
    /// A single string under the key "tiers"; MailThirdsList is likewise one string.
    /// </summary>
    [JsonPropertyName("tiers")]
    public string ThirdsList { get; set; }

    [JsonPropertyName("groupage")]
    public bool Grouping { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("operation")]
    public string OperationCode { get; set; }

    [JsonPropertyName("analyses")]
    public bool WithAnalysis { get; set; }

    [JsonPropertyName("destination")]
    public bool WithDestination { get; set; }

    [JsonPropertyName("choixComplet")]
    public bool CompleteChoice { get; set; }

    [JsonPropertyName("docEdite")]
    public bool EditedDocument { get; set; }

    [JsonPropertyName("etqEditee")]
    public bool EditedLabel { get; set; }

    [JsonPropertyName("bonPompEdite")]
    public bool EditedPumpingBill { get; set; }

    [JsonPropertyName("valideCourrier")]
    public bool ValidForMail { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("confirme")]
    public bool Confirmed { get; set; }

    [JsonPropertyName("dateHeureConfirmation")]
    public DateTime? ConfirmationInstant { get; set; }

    [JsonPropertyName("majVolumeRegie")]
    public bool UpdateAdminVolume { get; set; }

    [JsonPropertyName("majVolumeReserve")]
    public bool UpdateReservedVolume { get; set; }

    [JsonPropertyName("majVolumeMixtion")]
    public bool UpdateMixtionVolume { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("centrePressurageTop")]
    public string PressCenterFlag { get; set; }

    [JsonPropertyName("centrePressurageNumero")]
    public string PressCenterNumber { get; set; }

    [JsonPropertyName("valide")]
    public bool Valid { get; set; }

    [JsonPropertyName("dateHeureArriveeCiterne")]
    public DateTime? CisternArrivalInstant { get; set; }

    [JsonPropertyName("analysesOk")]
    public bool AnalysisOk { get; set; }

    [JsonPropertyName("tiersCourrier")]
    public string MailThirdsList { get; set; }

    [JsonPropertyName("mouvementAssocie")]
    public string AssociatedMovement { get; set; }

    [JsonPropertyName("citerneReelle")]
    public string RealCistern { get; set; }

    [JsonPropertyName("mouvementTailles")]
    public bool TaillesMovement { get; set; }

    [JsonPropertyName("kmTrajet")]
    public decimal Kilometers { get; set; }

    /// <summary>
    /// Nullable TimeSpan, so a missing duration binds to null rather than to zero.
    /// </summary>
    [JsonPropertyName("dureeTrajet")]
    public TimeSpan? Duration { get; set; }

    [JsonPropertyName("dateHeureArriveeSite")]
    public DateTime? SiteArrivalInstant { get; set; }

    [JsonPropertyName("planChargementMaj")]
    public bool UpdateShippingPlan { get; set; }

    [JsonPropertyName("statutOt")]
    public string WorkOrderStatus { get; set; }

    [JsonPropertyName("dateTransfertOt")]
    public DateTime? WorkOrderTransferInstant { get; set; }

    [JsonPropertyName("docPreafEdite")]
    public bool EditedPreassignmentDoc { get; set; }

    /// <summary>
    /// Presses and Operations link a header to its nested data; a missing key leaves them null, not
    /// empty, so callers must check before iterating.
    /// </summary>
    [JsonPropertyName("pressoirs")]
    public IList<MovementPressInfo> Presses { get; set; }

    [JsonPropertyName("operations")]
    public IList<MovementOperationInfo> Operations { get; set; }
}
