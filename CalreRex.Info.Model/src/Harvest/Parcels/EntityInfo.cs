using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest.Parcels
{
    /// <summary>
    /// Récupération des enregistrements d'information sur fermage
    /// </summary>
    public class EntityInfo
    {
        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }


        /// <summary>
        /// Code
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }


        /// <summary>
        /// Nom de l'enregistrement
        /// </summary>
        [JsonPropertyName("nom")]
        public string Name { get; set; }
    }
}
