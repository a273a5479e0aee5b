using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model
{
    /// <summary>
    /// Data ressource representing a entity combo line from VINITECA
    /// </summary>
    public class VinitecaEntityCombo
    {
        // Example of JSON
        // { "code":"10000008","label1":"10000008 - M10","label2":null},
        [JsonPropertyName("code")]
        public string Code { get; set; }
        /// <summary>
        /// The label may combine the code and another text, as in the example above.
        /// </summary>
        [JsonPropertyName("label1")]
        public string Label1 { get; set; }
        /// <summary>
        /// May be null, as in the example above.
        /// </summary>
        [JsonPropertyName("label2")]
        public string Label2 { get; set; }
    }
}
