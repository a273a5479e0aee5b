/*
 * Lists deposit states, each tied to a three-letter EnumMember code, except None: its code is
 * empty and its value 0 is the default of an unset field.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;
namespace CalreRex.Info
{
    [JsonConverter(typeof(StringEnumConverter<DepositState>))]
    public enum DepositState
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "CAL")]
        Calculated,
        [EnumMember(Value = "VAL")]
        Validated,
        [EnumMember(Value = "GEN")]
        Generated,
        [EnumMember(Value = "MAD")]
        Sent,
        [EnumMember(Value = "ARC")]
        Arcived
    }
}
