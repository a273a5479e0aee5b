/*
 * Lists authentication modes for Viniteca, each with an EnumMember text and JSON conversion
 * through StringEnumConverter; None is the first member, so it is the default value.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>Authentication mode requested on Vermu</summary>
    [JsonConverter(typeof(StringEnumConverter<VinitecaAuthenticationMode>))]
    public enum VinitecaAuthenticationMode
    {
        [EnumMember(Value = "")]
        None,

        [EnumMember(Value = "AD")]
        ActiveDirectory,

        [EnumMember(Value = "SAML")]
        Saml,

        [EnumMember(Value = "AUTH0")]
        Auth0
    }
}
