/*
 * Lists the vintage origin used by mixing control, each with an EnumMember text; JSON conversion
 * goes through StringEnumConverter, and Undefined is the default value.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Business.Parameters
{
    /// <summary>Mixing control vintage origin</summary>
    [JsonConverter(typeof(StringEnumConverter<MixingControlVintageOrigin>))]
    public enum MixingControlVintageOrigin
    {
        [EnumMember(Value = "")]
        Undefined,

        [EnumMember(Value = "SUD")]
        DutiesTown,

        [EnumMember(Value = "SUC")]
        HarvestTown
    }
}
