/*
 * JSON shape of a weighing ticket exchanged with the remote API. Each property is mapped to its
 * JSON name through JsonPropertyName for System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
    internal class WeighingTicket
    {
        /// <summary>
        /// Nullable, so a ticket can be built before an identifier exists; the id is then
        /// serialized as null.
        /// </summary>
        [JsonPropertyName("weighingTicketId")]
        public int? Identifier { get; set; }

        [JsonPropertyName("weighingTicketDate")]
        public DateTime Date { get; set; }

        [JsonPropertyName("transportTicketId")]
        public int TransportTicketId { get; set; }

        [JsonPropertyName("entityCode")]
        public string EntityCode { get; set; }

        [JsonPropertyName("weighing")]
        public string Weighing { get; set; }

        [JsonPropertyName("quality")]
        public string Quality { get; set; }

        [JsonPropertyName("toolId")]
        public string ToolId { get; set; }

        [JsonPropertyName("tool")]
        public string Tool { get; set; }

        [JsonPropertyName("pallet")]
        public string Pallet { get; set; }

        [JsonPropertyName("palletId")]
        public string PalletId { get; set; }

        /// <summary>
        /// The ticket's parcels, serialized as the "parcels" array.
        /// </summary>
        [JsonPropertyName("parcels")]
        public IList<Parcel> Parcels { get; set; }
    }
}
