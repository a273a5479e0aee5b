using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

/// <summary>
/// Definition of an operation (table operent): kind, tank counts and the settings it drives.
/// </summary>
public class OperationInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    [JsonPropertyName("type")]
    public OperationType Type { get; set; }

    /// <summary>
    /// A plain int beside the Type enum; its range is not constrained here.
    /// </summary>
    [JsonPropertyName("sousType")]
    public int SubType { get; set; }

    [JsonPropertyName("nettoyage")]
    public bool Cleaning { get; set; }

    /// <summary>
    /// "typeSuivi" maps to SelectionScope; the property name does not follow the JSON name.
    /// </summary>
    [JsonPropertyName("typeSuivi")]
    public OperationSelectionKind SelectionScope { get; set; }

    /// <summary>
    /// Counts of origin and destination tanks; 0 when absent from the body.
    /// </summary>
    [JsonPropertyName("nbOrigines")]
    public int OriginCount { get; set; }

    [JsonPropertyName("nbDestinations")]
    public int DestinationCount { get; set; }

    /// <summary>
    /// Null when "analyses" is absent, and the same holds for the other nested settings objects.
    /// </summary>
    [JsonPropertyName("analyses")]
    public SamplesSettings Samples { get; set; }

    [JsonPropertyName("gestionCapaciteFermentation")]
    public bool HandleFermentationCapacity { get; set; }

    [JsonPropertyName("copieFuts")]
    public bool BarrelCopy { get; set; }

    [JsonPropertyName("assemblage")]
    public BlendingSettings Blending { get; set; }

    [JsonPropertyName("reservations")]
    public ReservationSettings Reservations { get; set; }

    [JsonPropertyName("planCave")]
    public WineryPlanSettings WineryPlan { get; set; }

    [JsonPropertyName("volumePrioritaire")]
    public bool PriorityVolume { get; set; }

    [JsonPropertyName("majVolumeRegie")]
    public bool UpdateAdminVolume { get; set; }

    [JsonPropertyName("mixtion")]
    public MixingSettings Mixing { get; set; }

    [JsonPropertyName("crvcSousTirage")]
    public bool CrvcSousTirage { get; set; }

    [JsonPropertyName("crvcChaptalisation")]
    public bool CrvcChaptalization { get; set; }

    [JsonPropertyName("saisieCriteres")]
    public bool CriteriaInput { get; set; }

    [JsonPropertyName("ficheTracabilite")]
    public TraceabilitySheetSettings TraceabilitySheet { get; set; }

    [JsonPropertyName("formatExport")]
    public string ExportFormat { get; set; }

    /// <summary>
    /// False when absent, so an operation read from a body without "donneeActive" is inactive.
    /// </summary>
    [JsonPropertyName("donneeActive")]
    public bool ActiveData { get; set; }

    [JsonPropertyName("ordre")]
    public int Order { get; set; }

    public class SamplesSettings
    {
        [JsonPropertyName("calculDestination")]
        public bool ComputeDestination { get; set; }

        [JsonPropertyName("saisieEchantillon")]
        public bool SampleInput { get; set; }

        [JsonPropertyName("calculOrigineDestination")]
        public bool ComputeOriginDestination { get; set; }

        [JsonPropertyName("groupeAnalyses")]
        public string SampleGroup { get; set; }
    }

    public class BlendingSettings
    {
        /// <summary>
        /// Stored values of VCPASS_OP / VCPDEG_OP.
        /// </summary>
        public enum UpdateType
        {
            /// <summary>
            /// No member is 0, so default(UpdateType), and a BlendingSettings never assigned, holds
            /// a value with no name. Keep the numbers unchanged, since they are the stored column
            /// values.
            /// </summary>
            FALSE = 1,
            TRUE = 2,
            PUMPING = 3
        }

        [JsonPropertyName("tableAssemblage")]
        public UpdateType BlendingTable { get; set; }

        [JsonPropertyName("tableDegustation")]
        public UpdateType TastingTable { get; set; }
    }

    public class ReservationSettings
    {
        [JsonPropertyName("autoriseSurCuveReservee")]
        public bool AuthorizedOnReservedTank { get; set; }

        [JsonPropertyName("majVolumesReserves")]
        public bool UpdateReservedVolumes { get; set; }
    }

    public class WineryPlanSettings
    {
        [JsonPropertyName("creationAutorisee")]
        public bool CreationAuthorized { get; set; }

        [JsonPropertyName("soutirageTournant")]
        public bool SoutirageTournant { get; set; }

        [JsonPropertyName("initialisationVolume")]
        public VolumeInitialisationMode VolumeInitialisation { get; set; }

        /// <summary>
        /// A decimal percentage; 0 when absent.
        /// </summary>
        [JsonPropertyName("pourcentageTolerance")]
        public decimal TolerancePercent { get; set; }
    }

    public class MixingSettings
    {
        [JsonPropertyName("majVolume")]
        public bool UpdateVolume { get; set; }

        [JsonPropertyName("categorie")]
        public string Category { get; set; }
    }

    public class TraceabilitySheetSettings
    {
        [JsonPropertyName("generer")]
        public bool Generate { get; set; }

        [JsonPropertyName("typeOperation")]
        public TraceabilitySheetOperationKind OperationKind { get; set; }
    }
}

/// <summary>
/// Group of operations (table opegrp) with its register interface settings.
/// </summary>
public class OperationGroupInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    /// <summary>
    /// Named Libelle here, whereas OperationInfo calls the same "libelle" JSON name Label.
    /// </summary>
    [JsonPropertyName("libelle")]
    public string Libelle { get; set; }

    [JsonPropertyName("genererSerie")]
    public bool GenererSerie { get; set; }

    /// <summary>
    /// A single object despite the plural name.
    /// </summary>
    [JsonPropertyName("registres")]
    public OperationInterfaceRegistre Registres { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("donneeActive")]
    public bool DonneeActive { get; set; }

    [JsonPropertyName("ordre")]
    public int Ordre { get; set; }

    /// <summary>
    /// Holds only codes with a mandatory flag, while Operations below holds full OperationInfo
    /// objects. Nothing here keeps the two lists in step.
    /// </summary>
    [JsonPropertyName("definitionOperations")]
    public IList<OperationGroupContentInfo> DefinitionOperations { get; set; }

    [JsonPropertyName("operations")]
    public IList<OperationInfo> Operations { get; set; }
}

public class OperationInterfaceRegistre
{
    [JsonPropertyName("typeInterface")]
    public TypeInterfaceRegistre TypeInterface { get; set; }

    [JsonPropertyName("codeMouvement")]
    public string CodeMouvement { get; set; }

    [JsonPropertyName("grandeFamille1")]
    public string GrandeFamille1 { get; set; }

    [JsonPropertyName("grandeFamille2")]
    public string GrandeFamille2 { get; set; }

    [JsonPropertyName("grandeFamille3")]
    public string GrandeFamille3 { get; set; }

    [JsonPropertyName("parametre1")]
    public string Parametre1 { get; set; }

    [JsonPropertyName("parametre2")]
    public string Parametre2 { get; set; }
}

/// <summary>
/// One entry of a group's definition: an operation code and whether it is mandatory.
/// </summary>
public class OperationGroupContentInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    /// <summary>
    /// False when absent.
    /// </summary>
    [JsonPropertyName("obligatoire")]
    public bool Obligatoire { get; set; }
}
