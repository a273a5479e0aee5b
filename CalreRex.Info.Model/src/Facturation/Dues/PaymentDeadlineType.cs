/*
 * Gives the two payment deadline types, per third party (TIE) or summary (REC), as EnumMember
 * codes for JSON.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues
{
    [JsonConverter(typeof(StringEnumConverter<PaymentDeadlineType>))]
    public enum PaymentDeadlineType
    {
        [EnumMember(Value = "TIE")]
        Third,
        [EnumMember(Value = "REC")]
        Summary
    }
}
