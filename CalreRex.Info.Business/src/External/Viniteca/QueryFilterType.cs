/*
 * Lists the value types of a Viniteca query filter, each with its text form in an EnumMember
 * attribute; JSON conversion goes through StringEnumConverter.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Business.External.Viniteca
{
    [JsonConverter(typeof(StringEnumConverter<QueryFilterType>))]
    public enum QueryFilterType
    {
        /// <summary>
        /// Member names end in Type, while their texts are the bare lowercase type names.
        /// </summary>
        [EnumMember(Value = "string")]
        StringType,

        [EnumMember(Value = "guid")]
        GuidType,

        [EnumMember(Value = "integer")]
        IntegerType,

        [EnumMember(Value = "double")]
        DoubleType,

        [EnumMember(Value = "decimal")]
        DecimalType,

        [EnumMember(Value = "datetime")]
        DateTimeType,

        [EnumMember(Value = "boolean")]
        BooleanType
    }
}
