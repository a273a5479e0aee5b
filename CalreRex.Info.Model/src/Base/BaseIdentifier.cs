/*
 * Abstract base that gives derived types an internal code, serialized as "codeInterne".
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Base
{
	public abstract class BaseIdentifier
	{
        [JsonPropertyName("codeInterne")]
        public string InternalCode { get; set; }
    }
}
