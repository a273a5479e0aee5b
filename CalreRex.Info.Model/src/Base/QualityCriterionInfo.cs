/*
 * Describes a quality criterion as three linked types: the criterion itself, one constraint
 * object, and a list of allowed code/label values. A criterion has a data type, mobile-entry and
 * first-load flags, and two separate orderings (Order and TabulationOrder). Its creation and
 * modification traces carry JsonReadOnly, as in the other info classes.
 */
using Id.Common.Serialization;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    public class QualityCriterionInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }

        [JsonPropertyName("libelleReduit")]
        public string ShortLabel { get; set; }

        [JsonPropertyName("type")]
        public QualityCriterionDataType DataType { get; set; }

        [JsonPropertyName("contraintes")]
        public QualityCriterionConstraintInfo Constraints { get; set; }

        [JsonPropertyName("saisieMobilite")]
        public bool IsInMobility { get; set; }

        [JsonPropertyName("initAvecPremierChargement")]
        public bool InitWithFirstLoad { get; set; }

        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        [JsonPropertyName("ordre")]
        public uint Order { get; set; }

        [JsonPropertyName("traceCreation")]
        [JsonReadOnly]
        public string CreationTrace { get; set; }

        [JsonPropertyName("traceModification")]
        [JsonReadOnly]
        public string ModificationTrace { get; set; }

        /// <summary>
        /// Each value is a code/label pair, for example one of a fixed set of choices for the
        /// criterion.
        /// </summary>
        [JsonPropertyName("valeurs")]
        public IList<QualityCriterionValueInfo> Values { get; set; }

        /// <summary>
        /// This is stored apart from Order, so the entry sequence can differ from the display
        /// sequence.
        /// </summary>
        [JsonPropertyName("ordreTabulation")]
        public uint TabulationOrder { get; set; }

        [JsonPropertyName("profilCueillette")]
        public string HarvestingProfil { get; set; }
    }

    public class QualityCriterionConstraintInfo
    {
        /// <summary>
        /// Integer and decimal digit counts are bytes, so each ranges from 0 to 255.
        /// </summary>
        [JsonPropertyName("longueurPartieEntiere")]
        public byte NumericPartLength { get; set; }

        [JsonPropertyName("longueurPartieDecimale")]
        public byte DecimalPartLength { get; set; }

        /// <summary>
        /// The minimum and maximum are strings, not numbers, so code that compares a value against
        /// them must convert them first.
        /// </summary>
        [JsonPropertyName("valeurMin")]
        public string MinimumValue { get; set; }

        [JsonPropertyName("valeurMax")]
        public string MaximumValue { get; set; }

        [JsonPropertyName("bloquant")]
        public bool BlockingControl { get; set; }

        [JsonPropertyName("obligatoireCueillette")]
        public bool MandatoryHarvestFollowUp { get; set; }
    }

    public class QualityCriterionValueInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("libelle")]
        public string Label { get; set; }
    }
}
