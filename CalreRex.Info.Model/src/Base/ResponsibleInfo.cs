using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Info object class for responsibles
    /// </summary>
    public class ResponsibleInfo
    {
        /// <summary>
        /// Object code. Should be unique.
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Object name - Lastname Firstname
        /// </summary>
        [JsonPropertyName("nom")]
        public string Name { get; set; }

        /// <summary>
        /// Object short name
        /// </summary>
        [JsonPropertyName("nomReduit")]
        public string ShortName { get; set; }

        /// <summary>
        /// Cellphone number of the responsible
        /// </summary>
        [JsonPropertyName("portable")]
        public string Cellphone { get; set; }


        /// <summary>
        /// Email address of the responsible
        /// </summary>
        [JsonPropertyName("email")]
        public string Email { get; set; }

        /// <summary>
        /// Is this responsible a team responsible?
        /// </summary>
        [JsonPropertyName("responsableEquipe")]
        public bool TeamResponsible { get; set; }

        /// <summary>
        /// Is this responsible a contract responsible
        /// </summary>
        [JsonPropertyName("responsableContrat")]
        public bool ContractResponsible { get; set; }

        /// <summary>
        /// Active flag
        /// </summary>
        [JsonPropertyName("actif")]
        public bool ActiveData { get; set; }

        /// <summary>
        /// Object order
        /// </summary>
        [JsonPropertyName("ordre")]
        public long Order { get; set; }

        /// <summary>
        /// Trace for creation of the element in database
        /// </summary>
        [JsonPropertyName("traceCreation")]
        public string CreationTrace { get; set; }

        /// <summary>
        /// Trace for the last modification of the element in database
        /// </summary>
        [JsonPropertyName("traceModification")]
        public string ModificationTrace { get; set; }

        /// <summary>
        /// List of Loading Tickets models
        /// </summary>
        [JsonPropertyName("modeleBonsChargement")]
        public IList<string> LoadingTicketModels { get; set; }
    }
}
