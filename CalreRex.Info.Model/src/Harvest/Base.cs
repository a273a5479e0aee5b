/*
 * Declares harvest enums. TrackLevelType has no codes, while the other four carry EnumMember codes
 * and name StringEnumConverter for JSON; three of those give value 0 the empty code.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;


namespace CalreRex.Info.Model.Harvest
{
    /// <summary>
    /// Has no converter attribute, so its JSON form depends on the serializer options in use.
    /// </summary>
    public enum TrackLevelType
    {
        Product,
        Family
    }
    [JsonConverter(typeof(StringEnumConverter<ReferenceChangeType>))]
    public enum ReferenceChangeType
    {
        [EnumMember(Value = "")]
        Identical,
        [EnumMember(Value = "NUM")]
        MarcNumber,
        [EnumMember(Value = "NMM")]
        MarcNumberNoPrefix
    }
    [JsonConverter(typeof(StringEnumConverter<ReferenceCalculationMode>))]
    public enum ReferenceCalculationMode
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "CAL")]
        Calculated,
        [EnumMember(Value = "CHG")]
        ChangeTo
    }
    /// <summary>
    /// SLA stands for a slash and POI for a dot; None, with the empty code, is value 0.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<ReferenceSeparator>))]
    public enum ReferenceSeparator
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "SLA")]
        Slash,
        [EnumMember(Value = "POI")]
        Dot
    }
    /// <summary>
    /// Uses the same L and A codes as the Standard and Waiting members of DockLineType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<BatchType>))]
    public enum BatchType
    {
        [EnumMember(Value = "L")]
        StandardBatch,
        [EnumMember(Value = "A")]
        WaitingBatch
    };
}
