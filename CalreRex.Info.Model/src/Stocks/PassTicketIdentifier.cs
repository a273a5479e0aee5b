using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Identifiant d'une reprise, interne, externe ou de groupe.
    /// </summary>
    public class PassTicketIdentifier
    {
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }

        [JsonPropertyName("type")]
        public PassTicketIdentifierType IdentifierType { get; set; }
    }
}
