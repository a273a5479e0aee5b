using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>
    /// Members are declared in increasing strictness, so the numeric values 0 to 3 follow that
    /// order. The EnumMember codes carry the text form.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<ControlMode>))]
    public enum ControlMode
    {
        /// <summary>Authorized operation</summary>
        [EnumMember(Value = "AU")]
        Authorized,

        /// <summary>Allowed with warning message</summary>
        [EnumMember(Value = "AM")]
        AuthorizedWithMessage,

        /// <summary>Allowed with operator confirmation</summary>
        [EnumMember(Value = "AC")]
        AuthorizedWithConfirmation,

        /// <summary>Not allowed at all</summary>
        [EnumMember(Value = "BL")]
        Forbidden
    }
}
