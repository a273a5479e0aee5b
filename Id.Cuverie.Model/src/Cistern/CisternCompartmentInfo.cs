/*
 * One numbered compartment with decimal minimum and maximum capacities, a short height and its
 * list of height/volume abacus rows.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Cistern
{
    public class CisternCompartmentInfo
    {
        [JsonPropertyName("numero")]
        public int Numero { get; set; }

        [JsonPropertyName("capaciteMini")]
        public decimal CapaciteMinimum { get; set; }

        [JsonPropertyName("capaciteMaxi")]
        public decimal CapaciteMaximum { get; set; }

        [JsonPropertyName("hauteur")]
        public short Hauteur { get; set; }

        /// <summary>
        /// Stays null when the JSON omits "abaque", and the rows keep the order the payload sends
        /// them in.
        /// </summary>
        [JsonPropertyName("abaque")]
        public IList<CisternCompartmentAbacusInfo> Abaque { get; set; }
    }
}
