/*
 * Amounts entered into a tank, with kilos as an int and volume as a decimal. It uses the same
 * "codeCuve" and "dateInfos" keys as BasicWineTankInformations but does not derive from it.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System;
    using System.Text.Json.Serialization;

    public class WineTankInputInfo
    {
        [JsonPropertyName("codeCuve")]
        public string WineTankCode { get; set; }

        [JsonPropertyName("dateInfos")]
        public DateTime? InformationsDate { get; set; }

        [JsonPropertyName("kilosEntres")]
        public int InputKilos { get; set; }

        [JsonPropertyName("volumeEntre")]
        public decimal InputVolume { get; set; }
    }
}
