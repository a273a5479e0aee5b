/*
 * Title record: the shared Tabfic fields plus a GAEC flag.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
    public class TitleInfo : AbstractTabficInfo
    {
        [JsonPropertyName("gaec")]
        public bool IsGaec { get; set; }
    }
}
