/*
 * Carries one inventory line as JSON with French property names: where the tank sits, which
 * product it holds, the expected volume against the measured volume, height, instant and product,
 * plus a validity flag and a reference to a movement line.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Inventory
{
    public class InventoryDetailInfo
    {
        [JsonPropertyName("numero")]
        public string? InventoryNumber { get; set; }

        [JsonPropertyName("numeroLigne")]
        public string? LineNumber { get; set; }

        [JsonPropertyName("codeLieu")]
        public string? Location { get; set; }

        [JsonPropertyName("codeCuve")]
        public string? Tank { get; set; }

        [JsonPropertyName("codeProduit")]
        public string? Product { get; set; }

        /// <summary>
        /// Both volumes are non-nullable doubles, so an absent JSON property leaves 0, which cannot
        /// be told apart from a measured zero.
        /// </summary>
        [JsonPropertyName("volumeTheorique")]
        public double TheoreticalVolume { get; set; }

        [JsonPropertyName("volumeReel")]
        public double RealVolume { get; set; }

        /// <summary>
        /// Height is kept as a string, unlike the numeric volumes.
        /// </summary>
        [JsonPropertyName("hauteurReelle")]
        public string? RealHeight { get; set; }

        [JsonPropertyName("dateHeureReelle")]
        public DateTime? RealInstant { get; set; }

        [JsonPropertyName("produitReel")]
        public string? RealProduct { get; set; }

        [JsonPropertyName("observations")]
        public string? Observations { get; set; }

        [JsonPropertyName("valide")]
        public bool Valide { get; set; }

        [JsonPropertyName("numeroMouvement")]
        public string? MovementNumber { get; set; }

        [JsonPropertyName("codeOperationMouvement")]
        public string? Operation { get; set; }

        [JsonPropertyName("numeroLigneMouvement")]
        public string? MovementLine { get; set; }
    }
}
