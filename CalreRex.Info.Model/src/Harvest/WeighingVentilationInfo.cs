using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing line ventilation info
    /// </summary>
    public class WeighingVentilationInfo
    {
        /// <summary>
        /// Line number
        /// </summary>
        [JsonPropertyName("numeroLigne")]
        public string LineNumber { get; set; }


        /// <summary>
        /// Harvest type
        /// </summary>
        [JsonPropertyName("typeLivraison")]
        public HarvestKind HarvestType { get; set; }


        /// <summary>
        /// Origin
        /// </summary>
        [JsonPropertyName("origine")]
        public VentilationOriginInfo Origin { get; set; }


        /// <summary>
        /// Sharecropper part
        /// </summary>
        [JsonPropertyName("partMetayer")]
        public VentilationPartInfo SharecropperPart { get; set; }


        /// <summary>
        /// Lessor part
        /// </summary>
        [JsonPropertyName("partBailleur")]
        public VentilationPartInfo LessorPart { get; set; }


        /// <summary>
        /// Harvest kind
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter<HarvestKind>))]
        public enum HarvestKind
        {
            /// <summary>
            /// Internal
            /// </summary>
            [EnumMember(Value = "C")]
            Internal = 0,

            /// <summary>
            /// External
            /// </summary>
            [EnumMember(Value = "X")]
            External = 1
        }


        /// <summary>
        /// Ventilation origin info
        /// </summary>
        public class VentilationOriginInfo
        {
            /// <summary>
            /// Duty surface identifier
            /// </summary>
            [JsonPropertyName("surfaceDroit")]
            public string DutySurfaceIdentifier { get; set; }


            /// <summary>
            /// Harvester
            /// </summary>
            [JsonPropertyName("livreur")]
            public string Harvester { get; set; }
        }


        /// <summary>
        /// Ventilation part info
        /// </summary>
        public class VentilationPartInfo
        {
            /// <summary>
            /// Destination
            /// </summary>
            [JsonPropertyName("destination")]
            public VentilationDestinationInfo Destination { get; set; }


            /// <summary>
            /// Identifications
            /// </summary>
            [JsonPropertyName("identifications")]
            public VentilationIdentification Identifications { get; set; }


            /// <summary>
            /// Original data
            /// </summary>
            [JsonPropertyName("donneesOrigine")]
            public VentilationOriginalData OriginalData { get; set; }
        }


        /// <summary>
        /// Ventilation destination info
        /// </summary>
        public class VentilationDestinationInfo
        {
            /// <summary>
            /// Recipient
            /// </summary>
            [JsonPropertyName("destinataire")]
            public string Recipient { get; set; }


            /// <summary>
            /// Commitment rule
            /// </summary>
            [JsonPropertyName("regleEngage")]
            public string CommitmentRule { get; set; }


            /// <summary>
            /// Product
            /// </summary>
            [JsonPropertyName("produit")]
            public string Product { get; set; }


            /// <summary>
            /// Ranking
            /// </summary>
            [JsonPropertyName("classement")]
            public string? Ranking { get; set; }


            /// <summary>
            /// Batch
            /// </summary>
            [JsonPropertyName("lot")]
            public string? Batch { get; set; }


            /// <summary>
            /// Net weight
            /// </summary>
            [JsonPropertyName("poidsNet")]
            public decimal NetWeight { get; set; }


            /// <summary>
            /// Crates count
            /// </summary>
            [JsonPropertyName("nbCaisses")]
            public int CratesCount { get; set; }
        }


        /// <summary>
        /// Identification info
        /// </summary>
        public class VentilationIdentification
        {
            /// <summary>
            /// Pallet number
            /// </summary>
            [JsonPropertyName("numeroPalette")]
            public string PaletteNumber { get; set; }
        }


        /// <summary>
        /// Original data
        /// </summary>
        public class VentilationOriginalData
        {
            /// <summary>
            /// Center
            /// </summary>
            [JsonPropertyName("centre")]
            public string Center { get; set; }


            /// <summary>
            /// Weighing machine
            /// </summary>
            [JsonPropertyName("bascule")]
            public string WeighingMachine { get; set; }


            /// <summary>
            /// Batch
            /// </summary>
            [JsonPropertyName("lot")]
            public string Batch { get; set; }


            /// <summary>
            /// User
            /// </summary>
            [JsonPropertyName("utilisateur")]
            public string User { get; set; }


            /// <summary>
            /// Bill (document)
            /// </summary>
            [JsonPropertyName("bon")]
            public string BillNumber { get; set; }


            /// <summary>
            /// Input counter
            /// </summary>
            [JsonPropertyName("numeroSaisie")]
            public string Counter { get; set; }
        }
    }
}
