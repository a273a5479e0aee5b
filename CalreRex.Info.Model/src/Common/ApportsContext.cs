/*
 * Separates the harvest (VDG) and billing (FAC) contexts, each stored as a three-letter EnumMember
 * code for JSON.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Common
{
    [JsonConverter(typeof(StringEnumConverter<ApportsContext>))]
    public enum ApportsContext
    {
        [EnumMember(Value = "VDG")]
        Harvest,
        [EnumMember(Value = "FAC")]
        Billing
    }

}
