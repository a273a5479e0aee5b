/*
 * Carries the fields of a chaptalization update as JSON: the movement it targets, a validation
 * instant, an observation, a liquor tank and a volume.
 */
using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Laboratory.Chaptalization
{
    public class ChaptalizationPatchModel
    {
        [JsonPropertyName("numeroMouvement")]
        public string? MovementNumber { get; set; } 

        [JsonPropertyName("dateHeureValidation")]
        public DateTime? ValidationInstant { get; set; }

        [JsonPropertyName("observation")]
        public string? Observation { get; set; }

        [JsonPropertyName("cuveLiqueur")]
        public string? LiquorWineTank { get; set; }

        /// <summary>
        /// Volume is a non-nullable decimal, so omitting it sends 0.
        /// </summary>
        [JsonPropertyName("volume")]
        public decimal Volume { get; set; }
    }
}
