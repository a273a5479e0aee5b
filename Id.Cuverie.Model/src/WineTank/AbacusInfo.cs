/*
 * One row of a tank's height-to-volume table: the volume for a given height, tagged with the
 * CodeCuve it belongs to.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System.Text.Json.Serialization;

    public class AbacusInfo
    {
        [JsonPropertyName("codeCuve")]
        public string CodeCuve { get; set; }

        [JsonPropertyName("hauteur")]
        public double Hauteur { get; set; }

        /// <summary>
        /// Volume is an int, so System.Text.Json throws when the JSON gives a fractional number
        /// here.
        /// </summary>
        [JsonPropertyName("volume")]
        public int Volume { get; set; }
    }
}
