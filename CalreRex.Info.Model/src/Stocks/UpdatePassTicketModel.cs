using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Modèle de mise à jour d'une reprise.
    /// </summary>
    public class UpdatePassTicketModel
    {
        [JsonPropertyName("reprise")]
        public PassTicketInfo PassTicket { get; set; }
    }
}
