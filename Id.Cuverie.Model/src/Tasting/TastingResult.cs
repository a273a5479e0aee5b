/*
 * One tasting record for a CodeCuve and CodeProduit pair. It also holds the origin pair, a volume,
 * year, period, chrono number, tasting note and three comment lines.
 */
namespace Id.Cuverie.Model.Tasting
{
    using System;
    using System.Text.Json.Serialization;

    public class TastingResult
    {
        /// <summary>
        /// Identifiant and NumeroMaj are long values that default to 0 when missing from JSON, so a
        /// 0 cannot be told from an absent value.
        /// </summary>
        [JsonPropertyName("identifiant")]
        public long Identifiant { get; set; }

        [JsonPropertyName("codeCuve")]
        public string CodeCuve { get; set; }

        [JsonPropertyName("codeProduit")]
        public string CodeProduit { get; set; }

        [JsonPropertyName("type")]
        public string Type { get; set; }

        /// <summary>
        /// Volume is a double here, whereas WineTankInfo volumes are decimal. Values copied between
        /// the two types may pick up binary rounding.
        /// </summary>
        [JsonPropertyName("volume")]
        public double Volume { get; set; }

        [JsonPropertyName("codeCuveOrigine")]
        public string CodeCuveOrigine { get; set; }

        [JsonPropertyName("codeProduitOrigine")]
        public string CodeProduitOrigine { get; set; }

        [JsonPropertyName("annee")]
        public string Annee { get; set; }

        [JsonPropertyName("periode")]
        public string Periode { get; set; }

        [JsonPropertyName("numeroChrono")]
        public string NumeroChrono { get; set; }

        [JsonPropertyName("noteDegustation")]
        public string NoteDegustation { get; set; }

        [JsonPropertyName("commentaire1")]
        public string Commentaire1 { get; set; }

        [JsonPropertyName("commentaire2")]
        public string Commentaire2 { get; set; }

        [JsonPropertyName("commentaire3")]
        public string Commentaire3 { get; set; }

        [JsonPropertyName("numeroMaj")]
        public long NumeroMaj { get; set; }
    }
}
