using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Harvest
{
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
        /// Document number
        /// </summary>
        [JsonPropertyName("numero")]
        public string DocNumber { get; set; }


        /// <summary>
        /// Weighing machine
        /// </summary>
        [JsonPropertyName("bascule")]
        public string WeighingMachine { get; set; }


        /// <summary>
        /// User
        /// </summary>
        [JsonPropertyName("utilisateur")]
        public string User { get; set; }


        /// <summary>
        /// Harvester
        /// </summary>
        [JsonPropertyName("livreur")]
        public string Harvester { get; set; }


        /// <summary>
        /// Bill date/time
        /// </summary>
        [JsonPropertyName("dateHeureBon")]
        public DateTime? BillDateTime { get; set; }


        /// <summary>
        /// Weighing date/time
        /// </summary>
        [JsonPropertyName("dateHeurePesee")]
        public DateTime? WeighingDateTime { get; set; }


        /// <summary>
        /// Weighing counter
        /// </summary>
        [JsonPropertyName("compteurPesee")]
        public uint WeighingCounter { get; set; }


        /// <summary>
        /// Harvester counter
        /// </summary>
        [JsonPropertyName("compteurLivreur")]
        public uint HarvesterCounter { get; set; }


        /// <summary>
        /// Observations (1/2)
        /// </summary>
        [JsonPropertyName("observations1")]
        public string Observations1 { get; set; }


        /// <summary>
        /// Observations (2/2)
        /// </summary>
        [JsonPropertyName("observations2")]
        public string Observations2 { get; set; }


        /// <summary>
        /// Delivery form
        /// </summary>
        [JsonPropertyName("numeroBl")]
        public string DeliveryForm { get; set; }


        /// <summary>
        /// Vehicle
        /// </summary>
        [JsonPropertyName("vehicule")]
        public string? Vehicle { get; set; }


        /// <summary>
        /// Vehicle code
        /// </summary>
        [JsonPropertyName("codeVehicule")]
        public string? VehicleCode { get; set; }


        /// <summary>
        /// Custom data (1/5)
        /// </summary>
        [JsonPropertyName("particularite1")]
        public string CustomData1 { get; set; }


        /// <summary>
        /// Custom data (2/5)
        /// </summary>
        [JsonPropertyName("particularite2")]
        public string CustomData2 { get; set; }


        /// <summary>
        /// Custom data (3/5)
        /// </summary>
        [JsonPropertyName("particularite3")]
        public string CustomData3 { get; set; }


        /// <summary>
        /// Custom data (4/5)
        /// </summary>
        [JsonPropertyName("particularite4")]
        public string CustomData4 { get; set; }


        /// <summary>
        /// Custom data (5/5)
        /// </summary>
        [JsonPropertyName("particularite5")]
        public string CustomData5 { get; set; }


        /// <summary>
        /// Net weight
        /// </summary>
        [JsonPropertyName("poids")]
        public decimal NetWeight { get; set; }


        /// <summary>
        /// Crates count
        /// </summary>
        [JsonPropertyName("nombreCaisses")]
        public int CratesCount { get; set; }


        /// <summary>
        /// Trace
        /// </summary>
        [JsonPropertyName("trace")]
        public WeighingBillTraceInfo Trace { get; set; }


        /// <summary>
        /// Creation trace
        /// </summary>
        [JsonPropertyName("traceCreation")]
        [JsonReadOnly]
        public string CreationTrace { get; set; }


        /// <summary>
        /// Modification trace
        /// </summary>
        [JsonPropertyName("traceModification")]
        [JsonReadOnly]
        public string ModificationTrace { get; set; }


        /// <summary>
        /// Palettes
        /// </summary>
        [JsonPropertyName("palettes")]
        public IList<WeighingPaletteInfo> Palettes { get; set; }


        /// <summary>
        /// PDF document
        /// </summary>
        [JsonPropertyName("pdf")]
        public WeighingBillPdfDocument PdfDocument { get; set; }


        /// <summary>
        /// Weighing bill PDF document
        /// </summary>
        public class WeighingBillPdfDocument
        {
            /// <summary>
            /// Hash
            /// </summary>
            [JsonPropertyName("hash")]
            public string Hash { get; set; }
        }
    }
}
