/*
 * Reads only weighingTicketId from a response; System.Text.Json skips unmapped fields by default.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
    internal class WeighingTicketResult
    {
        [JsonPropertyName("weighingTicketId")]
        public int Identifier { get; set; }
    }
}
