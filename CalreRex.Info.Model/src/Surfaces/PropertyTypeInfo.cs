/*
 * Describes one property type on top of AbstractTabficInfo: flags, rights and share codes, a
 * PropertyKind and a PropertyShareType. The two nested enums fix the values those last two
 * properties can name.
 */
using CalreRex.Info.Model.Base;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Surfaces;

/// <summary>
/// Faire valoir.
/// </summary>
public class PropertyTypeInfo : AbstractTabficInfo
{
    [JsonPropertyName("calculRegroupement")]
    public bool GroupingCalculation { get; set; }

    [JsonPropertyName("codeDroits")]
    public string RightsCode { get; set; }

    [JsonPropertyName("codePartage")]
    public string ShareCode { get; set; }

    [JsonPropertyName("exploitantMetayer")]
    public bool TenantFarmer { get; set; }

    [JsonPropertyName("saisieSurfaceExterieure")]
    public bool ExternalSurfaceInput { get; set; }

    [JsonPropertyName("saisieTiers")]
    public bool ThirdInput { get; set; }

    [JsonPropertyName("type")]
    public PropertyKind Type { get; set; }

    [JsonPropertyName("typePartage")]
    public PropertyShareType ShareType { get; set; }

    /// <summary>
    /// Kind of property, stored as a one-letter code.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<PropertyKind>))]
    public enum PropertyKind
    {
        /// <summary>
        /// None is the first member, so it equals default(PropertyKind), the value an unset Type
        /// holds.
        /// </summary>
        [EnumMember(Value = "")]
        None,
        /// <summary>
        /// Each EnumMember value pairs a member with its letter, from P for PROPRIETE to N for
        /// PEPINIERE, and the converter attribute on the enum applies wherever PropertyKind
        /// appears.
        /// </summary>
        [EnumMember(Value = "P")]
        PROPRIETE,
        [EnumMember(Value = "F")]
        FERMAGE,
        [EnumMember(Value = "M")]
        METAYAGE,
        [EnumMember(Value = "C")]
        CULTURE,
        [EnumMember(Value = "N")]
        PEPINIERE
    }

    /// <summary>
    /// How the property is shared, stored as a number.
    /// </summary>
    public enum PropertyShareType : byte
    {
        /// <summary>
        /// With byte as the underlying type, only 0 to 255 fit, and the three members use 0, 1 and
        /// 2. SurfaceExploitation stores the same "typePartage" key as a plain byte.
        /// </summary>
        NONE = 0,
        SHAREDWITH = 1,
        Corporation = 2
    }
}
