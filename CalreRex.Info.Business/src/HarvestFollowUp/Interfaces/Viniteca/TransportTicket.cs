/*
 * Defines the transport ticket payload and its result. The payload is a dated ticket for an
 * entity, team and pallet that carries its parcels. The result returns the ticket id.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  internal class TransportTicket
  {
    /// <summary>
    /// Nullable, so a ticket can be serialized before it has an identifier; the result's identifier
    /// is a plain int.
    /// </summary>
    [JsonPropertyName("transportTicketId")]
    public Nullable<int> Identifier { get; set; }

    [JsonPropertyName("transportTicketDate")]
    public DateTime Date { get; set; }

    [JsonPropertyName("entityCode")]
    public string EntityCode { get; set; }

    [JsonPropertyName("team")]
    public string Team { get; set; }

    [JsonPropertyName("teamId")]
    public string TeamId { get; set; }

    [JsonPropertyName("pallet")]
    public string Pallet { get; set; }

    [JsonPropertyName("palletId")]
    public string PalletId { get; set; }

    [JsonPropertyName("parcels")]
    public System.Collections.Generic.IList<Parcel> Parcels { get; set; }
  }

  internal class TransportTicketResult
  {
    [JsonPropertyName("transportTicketId")]
    public int Identifier { get; set; }
  }
}
