using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Weighing detail line
    /// </summary>
    public class WeighingDetailLineInfo
    {
        /// <summary>
        /// Bill
        /// </summary>
        [JsonPropertyName("bon")]
        public WeighingBillInfo Header { get; set; }


        /// <summary>
        /// Pallet
        /// </summary>
        [JsonPropertyName("palette")]
        public WeighingPaletteInfo Palette { get; set; }


        /// <summary>
        /// Ventilation
        /// </summary>
        [JsonPropertyName("ventilation")]
        public WeighingVentilationInfo Ventilation { get; set; }


        /// <summary>
        /// Weighing bill info
        /// </summary>
        public class WeighingBillInfo
        {
            /// <summary>
            /// Year
            /// </summary>
            [JsonPropertyName("annee")]
            public string Year { get; set; }


            /// <summary>
            /// Center
            /// </summary>
            [JsonPropertyName("centre")]
            public string Center { get; set; }


            /// <summary>
            /// Bill number
            /// </summary>
            [JsonPropertyName("numeroBon")]
            public string BillNumber { get; set; }


            /// <summary>
            /// Harvester
            /// </summary>
            [JsonPropertyName("livreur")]
            public string Harvester { get; set; }


            /// <summary>
            /// User
            /// </summary>
            [JsonPropertyName("utilisateur")]
            public string User { get; set; }


            /// <summary>
            /// Bill date/time
            /// </summary>
            [JsonPropertyName("dateHeureBon")]
            public DateTime? BillDatetime { get; set; }


            /// <summary>
            /// Weighing date/time
            /// </summary>
            [JsonPropertyName("dateHeurePesee")]
            public DateTime? WeighingDatetime { get; set; }


            /// <summary>
            /// Weighing machine
            /// </summary>
            [JsonPropertyName("bascule")]
            public string WeighingMachine { get; set; }


            /// <summary>
            /// Reference number
            /// </summary>
            [JsonPropertyName("numeroBl")]
            public string ReferenceNumber { get; set; }
        }


        /// <summary>
        /// Weighing pallet info
        /// </summary>
        public class WeighingPaletteInfo
        {
            /// <summary>
            /// Identifier
            /// </summary>
            [JsonPropertyName("identifiant")]
            public string Identifier { get; set; }


            /// <summary>
            /// Line number
            /// </summary>
            [JsonPropertyName("numeroLigne")]
            public string LineNumber { get; set; }


            /// <summary>
            /// Input number
            /// </summary>
            [JsonPropertyName("numeroSaisie")]
            public string InputNumber { get; set; }


            /// <summary>
            /// Grape variety
            /// </summary>
            [JsonPropertyName("cepage")]
            public string GrapeVariety { get; set; }


            /// <summary>
            /// Harvest team
            /// </summary>
            [JsonPropertyName("equipe")]
            public string HarvestTeam { get; set; }


            /// <summary>
            /// Pallet number
            /// </summary>
            [JsonPropertyName("numeroPalette")]
            public string PaletteNumber { get; set; }


            /// <summary>
            /// Harvest surface third
            /// </summary>
            [JsonPropertyName("tiersSurfaceRecolte")]
            public string HarvestSurfaceThird { get; set; }


            /// <summary>
            /// Harvest surface identifier
            /// </summary>
            [JsonPropertyName("identSurfaceRecolte")]
            public string HarvestSurfaceIdentifier { get; set; }


            /// <summary>
            /// Cartage number
            /// </summary>
            [JsonPropertyName("charroi")]
            public string CartageNumber { get; set; }
        }


        /// <summary>
        /// Ventilation info
        /// </summary>
        public class WeighingVentilationInfo
        {
            /// <summary>
            /// Weighing line number
            /// </summary>
            [JsonPropertyName("numLigne")]
            public string LineNumber { get; set; }


            /// <summary>
            /// Ventilation type
            /// </summary>
            [JsonPropertyName("typeVentil")]
            public string VentilationType { get; set; }


            /// <summary>
            /// Line type
            /// </summary>
            [JsonPropertyName("typeLigne")]
            public string LineType { get; set; }


            /// <summary>
            /// Harvester
            /// </summary>
            [JsonPropertyName("livreur")]
            public string Harvester { get; set; }


            /// <summary>
            /// Duty surface identifier
            /// </summary>
            [JsonPropertyName("identSurfaceDroit")]
            public string DutySurfaceIdentifier { get; set; }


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
            public double NetWeight { get; set; }


            /// <summary>
            /// Crates count
            /// </summary>
            [JsonPropertyName("nbCaisses")]
            public int CratesCount { get; set; }
        }
    }
}
