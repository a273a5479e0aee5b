/*
 * Parameter payload holding the third-party custom-data slots, a Solrinex module flag and the
 * current year as text.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    public class ParameterInfo
    {
        /// <summary>
        /// Each item uses the local CustomDataDefinition (number, active flag, label), not the
        /// Id.Base type.
        /// </summary>
        [JsonPropertyName("ParticulariteTiers")]
        public IList<CustomDataDefinition> ThirdCustomData { get; set; }
        [JsonPropertyName("ModuleSolrinex")]
        public bool ModuleSolrinex { get; set; }
        [JsonPropertyName("AnneeEnCours")]
        public string CurrentYear { get; set; }
    }
}
