/*
 * Holds the codes for following deliveries: enums for palette transfers, team and palette-batch
 * actions, palette break criteria, workflow steps and vehicle status, plus the string constants of
 * ActionType. The JSON-bound enums carry EnumMember codes and StringEnumConverter. WorkflowStep
 * and VehicleAvailabilityStatus keep their codes in Description attributes. ActionType exposes its
 * raw strings directly.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp
{
    /// <summary>
    /// Has only two cases and no codes; Complete is value 0 and the default.
    /// </summary>
    public enum PaletteTransferKind
    {
        Complete,
        Split
    }

    /// <summary>
    /// Types d'actions possibles sur équipes de livreurs
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<TeamActionType>))]
    public enum TeamActionType
    {
        /// <summary>
        /// CRE and MOD also stand for creation and modification in PaletteBatchActionType and
        /// ActionType, so a raw code does not tell which enum it came from.
        /// </summary>
        [EnumMember(Value = "CRE")]
        Creation,
        [EnumMember(Value = "MOD")]
        Modification,
        [EnumMember(Value = "DEL")]
        Deletion,
    }

    /// <summary>
    /// Critère de discontinuité possible pour le calcul d'une palette
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<PaletteBreakCriterionInfo>))]
    public enum PaletteBreakCriterionInfo
    {
        /// <summary>
        /// Codes here are lower-case French words rather than three-letter codes. The five
        /// particularite codes map in order to CustomData1 through CustomData5.
        /// </summary>
        [EnumMember(Value = "equipe")]
        HarvestTeam,
        [EnumMember(Value = "dateCreation")]
        CreationDate,
        [EnumMember(Value = "livreur")]
        Harvester,
        [EnumMember(Value = "cepage")]
        GrapeVariety,
        [EnumMember(Value = "commune")]
        Town,
        [EnumMember(Value = "surface")]
        Surface,
        [EnumMember(Value = "centre")]
        Center,
        [EnumMember(Value = "vehicule")]
        Vehicle,
        [EnumMember(Value = "particularite1")]
        CustomData1,
        [EnumMember(Value = "particularite2")]
        CustomData2,
        [EnumMember(Value = "particularite3")]
        CustomData3,
        [EnumMember(Value = "particularite4")]
        CustomData4,
        [EnumMember(Value = "particularite5")]
        CustomData5,
        /// <summary>
        /// QualityNotation is the fourteenth member, so its value is 13.
        /// </summary>
        [EnumMember(Value = "noteQualite")]
        QualityNotation
    }

    /// <summary>
    /// Six actions on palettes, batches and dock lines. DAF is the unassignment counterpart of AFF,
    /// and CRE and MOD are shared with TeamActionType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<PaletteBatchActionType>))]
    public enum PaletteBatchActionType
    {
        [EnumMember(Value = "AFF")]
        PaletteAssignment,
        [EnumMember(Value = "TRF")]
        PaletteTransfer,
        [EnumMember(Value = "CRE")]
        BatchCreation,
        [EnumMember(Value = "MOD")]
        BatchModification,
        [EnumMember(Value = "REL")]
        DockLineRelease,
        [EnumMember(Value = "DAF")]
        PaletteDesassignment
    }

    /// <summary>
    /// Étapes du suivi des apports
    /// </summary>
    public enum WorkflowStep
    {
        // VIGNES
        [Description("VIG")]
        Vignes,
        // QUAI
        [Description("QUA")]
        Quai,
        // DEPOT
        [Description("DEP")]
        Depot,
        // CENTRE
        [Description("SUP")]
        Supervision,
        // ADMINISTRATION
        [Description("ADM")]
        Administration,
        // LOT
        [Description("LOT")]
        Batches,
        // NONE
        [Description("")]
        None
    };

    /// <summary>
    /// Keeps its codes AVL, INC, LOA and SHP in Description attributes rather than EnumMember, and
    /// names no JSON converter.
    /// </summary>
    public enum VehicleAvailabilityStatus
    {
        /// <summary>
        /// Véhicule disponible pour chargement
        /// </summary>
        [Description("AVL")]
        Available,
        /// <summary>
        /// Véhicule en attente pour chargement
        /// </summary>
        [Description("INC")]
        Incoming,
        /// <summary>
        /// Véhicule en court de chargement
        /// </summary>
        [Description("LOA")]
        Loading,
        /// <summary>
        /// Véhicule déjà chargé
        /// </summary>
        [Description("SHP")]
        Shipped
    }

    /// <summary>
    /// Uses string constants rather than an enum, so callers store and compare the codes directly,
    /// and any string fits where one is expected.
    /// </summary>
    public static class ActionType
    {
        /// <summary>
        /// Fifteen distinct three-letter codes. END and ENC differ only in the last letter, as do
        /// RED and REC. PRE and DST are also third-party codes in ThirdType, and SUP is the code
        /// for Supervision in WorkflowStep, so check which set a raw string belongs to before
        /// matching it.
        /// </summary>
        public const string
          PreCreation = "PCR"
        , Creation = "CRE"
        , Modification = "MOD"
        , Preparation = "PRE"
        , SendToDeposit = "END"
        , SendToCenter = "ENC"
        , ReceptionOnDeposit = "RED"
        , ReceptionOnCenter = "REC"
        , Unloading = "DEC"
        , Offload = "DST"
        , Weighing = "PES"
        , End = "FIN"
        , Deletion = "SUP"
        , Loss = "PRD"
        , CancelSending = "AEN"
        ;
    }
}
