/*
 * Declares surface enums for rounding, sharing, vine nature and surface line type, each with
 * EnumMember codes and StringEnumConverter for JSON.
 */
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Surfaces
{
	/// <summary>
	/// ARR means round and ENT means keep the integer part; None, with the empty code, is the
	/// default.
	/// </summary>
	[JsonConverter(typeof(StringEnumConverter<RoundType>))]
    public enum RoundType
    {
        [EnumMember(Value = "")]
        None,

        [EnumMember(Value = "ARR")]
        Round,

        [EnumMember(Value = "ENT")]
        IntegerPart,
    }
    /// <summary>
    /// Shares its name with Deliveries.SharingType. The two live in separate namespaces, so a file
    /// that imports both must qualify the name.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<SharingType>))]
    public enum SharingType
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "P")]
        Percent,
        [EnumMember(Value = "T")]
        Rate,
    }


    /// <summary>
    /// Nature d'une vigne
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<VineType>))]
    public enum VineType
    {
        [EnumMember(Value = "J")]
        YoungVine,
        [EnumMember(Value = "P")]
        Production,
        [EnumMember(Value = "A")]
        Grubbed
    }

    /// <summary>
    /// Has no None member, so value 0, and therefore the default, is Metayer.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<SurfaceLineType>))]
    public enum SurfaceLineType
    {
        [EnumMember(Value = "M")]
        Metayer,
        [EnumMember(Value = "B")]
        Bailleur
    }
}
