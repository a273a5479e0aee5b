/*
 * Per-tank movement summary built on BasicWineTankInformations, which carries only the tank code
 * and a date. WineTankInformations adds movement volumes and products, key timestamps, process
 * flags and an in-memory set of WineTankOperation entries that JSON never touches. Each operation
 * records a code, a validity flag, its time and a direction.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    public class WineTankOperation
    {
        /// <summary>
        /// There is no parameterless constructor, so code creating an operation must supply all
        /// four values.
        /// </summary>
        public WineTankOperation(string operationCode, bool valid, DateTime operationDate, OriginDestination originDestination)
        {
            OperationCode = operationCode;
            Valid = valid;
            OperationDate = operationDate;
            OriginDestination = originDestination;
        }

        [JsonPropertyName("codeOperation")]
        public string OperationCode { get; set; }

        [JsonPropertyName("valide")]
        public bool Valid { get; set; }

        [JsonPropertyName("dateHeureOperation")]
        public DateTime OperationDate { get; set; }

        [JsonPropertyName("sens")]
        public OriginDestination OriginDestination { get; set; }
    }

    public class BasicWineTankInformations
    {
        [JsonPropertyName("codeCuve")]
        public string WineTankCode { get; set; }

        /// <summary>
        /// Nullable, so null marks that no date was given.
        /// </summary>
        [JsonPropertyName("dateInfos")]
        public DateTime? InformationsDate { get; set; }
    }

    public class WineTankInformations : BasicWineTankInformations
    {
        [JsonPropertyName("volumeTousMovements")]
        public decimal VolumeAllMovements { get; set; }

        [JsonPropertyName("produitTousMovements")]
        public string ProductAllMovements { get; set; }

        [JsonPropertyName("volumeMovementsValides")]
        public decimal VolumeValidMovements { get; set; }

        [JsonPropertyName("produitMovementsValides")]
        public string ProductValidMovements { get; set; }

        [JsonPropertyName("dateHeurePremierMoumevent")]
        public DateTime? FirstMovementInstant { get; set; }

        [JsonPropertyName("dateHeurePremierRemplissage")]
        public DateTime? FirstFillingInstant { get; set; }

        [JsonPropertyName("dateHeurePremiereEntreeMout")]
        public DateTime? FirstMustEntryInstant { get; set; }

        [JsonPropertyName("dateHeureDerniereEntreeMout")]
        public DateTime? LastMustEntryInstant { get; set; }

        [JsonPropertyName("ouvertFerme")]
        public OpenCloseState OpenCloseStatus { get; set; }

        [JsonPropertyName("chaptalise")]
        public bool IsChaptalized { get; set; }

        [JsonPropertyName("levure")]
        public bool IsYeast { get; set; }

        [JsonPropertyName("complementAzote")]
        public bool WithNitrogenSupplement { get; set; }

        [JsonPropertyName("ajoutMoutApresChapta")]
        public bool WithMustAfterChaptalization { get; set; }

        /// <summary>
        /// Excluded from JSON and init-only: the set object is fixed after construction but its
        /// contents can still change. WineTankOperation does not override Equals or GetHashCode, so
        /// the HashSet compares by reference and keeps two operations with equal values as separate
        /// entries.
        /// </summary>
        [JsonIgnore]
        public ISet<WineTankOperation> Operations { get; init; } = new HashSet<WineTankOperation>();
    }
}
