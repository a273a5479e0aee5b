/*
 * Request body holding the identifiers of Viniteca transport tickets to send; the list may be
 * null.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class SendVinitecaTransportTicketModel {

    [JsonPropertyName("identifiants")]
    public IList<String>? Identifiers { get; set; }

}
