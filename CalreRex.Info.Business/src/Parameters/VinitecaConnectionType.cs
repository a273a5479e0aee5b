/*
 * Lists the Viniteca connection types, each with a three-letter EnumMember text; JSON conversion
 * goes through StringEnumConverter, and Login is the default.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>Connexion protocol used</summary>
    [JsonConverter(typeof(StringEnumConverter<VinitecaConnectionType>))]
    public enum VinitecaConnectionType
    {
        [EnumMember(Value = "LOG")]
        Login,

        [EnumMember(Value = "INT")]
        Internal
    }
}
