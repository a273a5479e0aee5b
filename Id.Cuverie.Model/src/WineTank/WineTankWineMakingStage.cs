/*
 * Links a tank code read from "cuve" to a stage code from "stade" and a nullable stage date.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System;
    using System.Text.Json.Serialization;

    public class WineTankWineMakingStage
    {
        [JsonPropertyName("cuve")]
        public string WineTank { get; set; }

        [JsonPropertyName("stade")]
        public string Stage { get; set; }

        [JsonPropertyName("dateStade")]
        public DateTime? StageDate { get; set; }
    }
}
