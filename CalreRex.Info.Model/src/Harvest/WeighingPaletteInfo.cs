using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing pallet info
    /// </summary>
    public class WeighingPaletteInfo
    {
        /// <summary>
        /// Identifier
        /// </summary>
        [JsonPropertyName("identifiant")]
        [JsonReadOnly]
        public string Identifier { get; set; }


        /// <summary>
        /// Deletion trace
        /// </summary>
        [JsonPropertyName("traceSuppression")]
        [JsonReadOnly]
        public ushort DeletionTrace { get; set; }


        /// <summary>
        /// Characteristics (section)
        /// </summary>
        [JsonPropertyName("caracteristiques")]
        public WeighingPaletteCharacteristicsInfo Characteristics { get; set; }


        /// <summary>
        /// Quantities (section)
        /// </summary>
        [JsonPropertyName("quantites")]
        public WeighingPaletteQuantityInfo Quantities { get; set; }


        /// <summary>
        /// Identification (section)
        /// </summary>
        [JsonPropertyName("identification")]
        public WeighingPaletteIdentificationInfo Identification { get; set; }


        /// <summary>
        /// Comment
        /// </summary>
        [JsonPropertyName("commentaire")]
        public string Comment { get; set; }


        /// <summary>
        /// Temporary
        /// </summary>
        [JsonPropertyName("temporaire")]
        [JsonReadOnly]
        public bool Temporary { get; set; }


        /// <summary>
        /// Trace
        /// </summary>
        [JsonPropertyName("trace")]
        public TraceInformations Trace { get; set; }


        /// <summary>
        /// Ventilations
        /// </summary>
        [JsonPropertyName("ventilations")]
        public IList<WeighingVentilationInfo> Ventilations { get; set; }


        /// <summary>
        /// Criteria
        /// </summary>
        [JsonPropertyName("criteres")]
        public IList<WeighingPaletteQualityInfo> Criteria { get; set; }


        /// <summary>
        /// Surface identifier
        /// </summary>
        public class SurfaceIdentifier
        {
            /// <summary>
            /// Harvester
            /// </summary>
            [JsonPropertyName("livreur")]
            public string Harvester { get; set; }


            /// <summary>
            /// Identifier
            /// </summary>
            [JsonPropertyName("identifiant")]
            public string Identifier { get; set; }
        }


        /// <summary>
        /// Weighing pallet quantity info
        /// </summary>
        public class WeighingPaletteQuantityInfo
        {
            /// <summary>
            /// Pallet type
            /// </summary>
            [JsonPropertyName("typePalette")]
            public string PaletteType { get; set; }


            /// <summary>
            /// Pallets count
            /// </summary>
            [JsonPropertyName("nombrePalettes")]
            public ushort PalettesCount { get; set; }


            /// <summary>
            /// Crate type
            /// </summary>
            [JsonPropertyName("typeCaisse")]
            public string CrateType { get; set; }


            /// <summary>
            /// Crates count
            /// </summary>
            [JsonPropertyName("nombreCaisses")]
            public ushort CratesCount { get; set; }


            /// <summary>
            /// Gross weight
            /// </summary>
            [JsonPropertyName("poidsBrut")]
            public decimal GrossWeight { get; set; }


            /// <summary>
            /// Net weight
            /// </summary>
            [JsonPropertyName("poidsNet")]
            public decimal NetWeight { get; set; }


            /// <summary>
            /// Weight before sorting
            /// </summary>
            [JsonPropertyName("poidsAvantTri")]
            public decimal WeightBeforeSorting { get; set; }
        }


        /// <summary>
        /// Weighing pallet characteristics info
        /// </summary>
        public class WeighingPaletteCharacteristicsInfo
        {
            /// <summary>
            /// Grape variety
            /// </summary>
            [JsonPropertyName("cepage")]
            public string GrapeVariety { get; set; }


            /// <summary>
            /// Surface
            /// </summary>
            [JsonPropertyName("surface")]
            public SurfaceIdentifier Surface { get; set; }


            /// <summary>
            /// Harvest date
            /// </summary>
            [JsonPropertyName("dateCueillette")]
            public DateTime? HarvestDate { get; set; }


            /// <summary>
            /// Harvest team
            /// </summary>
            [JsonPropertyName("equipe")]
            public string HarvestTeam { get; set; }


            /// <summary>
            /// Harvest follow-up pallet
            /// </summary>
            [JsonPropertyName("palette")]
            public string HarvestFollowUpPalette { get; set; }
        }


        /// <summary>
        /// Weighing pallet identification info
        /// </summary>
        public class WeighingPaletteIdentificationInfo
        {
            /// <summary>
            /// Center counter
            /// </summary>
            [JsonPropertyName("numeroSaisie")]
            [JsonReadOnly]
            public string CenterCounter { get; set; }


            /// <summary>
            /// Pallet number
            /// </summary>
            [JsonPropertyName("numeroPalette")]
            public string PaletteNumber { get; set; }


            /// <summary>
            /// Cartage number
            /// </summary>
            [JsonPropertyName("charroi")]
            public string CartageNumber { get; set; }
        }


        /// <summary>
        /// Weighing pallet trace type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter<TraceType>))]
        public enum TraceType
        {
            /// <summary>
            /// Suppression
            /// </summary>
            [EnumMember(Value = "S")]
            Deletion = 0,

            /// <summary>
            /// Creation
            /// </summary>
            [EnumMember(Value = "C")]
            Creation = 1
        }


        /// <summary>
        /// Trace informations
        /// </summary>
        public class TraceInformations
        {
            /// <summary>
            /// Type
            /// </summary>
            [JsonPropertyName("type")]
            public TraceType Type { get; set; }


            /// <summary>
            /// Instant
            /// </summary>
            [JsonPropertyName("instant")]
            public DateTime Instant { get; set; }


            /// <summary>
            /// User
            /// </summary>
            [JsonPropertyName("utilisateur")]
            public string User { get; set; }


            /// <summary>
            /// Comment
            /// </summary>
            [JsonPropertyName("commentaire")]
            public string Comment { get; set; }
        }
    }
}
