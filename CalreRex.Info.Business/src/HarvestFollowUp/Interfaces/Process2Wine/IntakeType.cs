/*
 * Lists intake methods with uppercase EnumMember texts such as MANUAL; JSON conversion of the type
 * is delegated to StringEnumConverter.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Process2Wine
{
    /// <summary>Intake method</summary>
    [JsonConverter(typeof(StringEnumConverter<IntakeType>))]
    public enum IntakeType
    {
        [EnumMember(Value = "MANUAL")]
        Manual,

        [EnumMember(Value = "MECHANICAL")]
        Mechanical,

        [EnumMember(Value = "BULKWINE")]
        Bulkwine
    }
}
