/*
 * Declares three enums of coded values: ApportsCustomDataKind keeps its codes in Description
 * attributes, while DeliveryType and QualityCriterionDataType carry EnumMember codes and name
 * StringEnumConverter as their JSON converter.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;
using System.ComponentModel;

namespace CalreRex.Info.Model.Base
{
    /// <summary>
    /// Every code is a four-letter prefix followed by _PART, one per kind of record, so code
    /// lookups must match these strings exactly.
    /// </summary>
    public enum ApportsCustomDataKind
    {
        [Description("TIER_PART")]
        Tiers,
        [Description("BONP_PART")]
        BonsPesee,
        [Description("CNTR_PART")]
        Centres,
        [Description("LOTS_PART")]
        Lots,
        [Description("MARC_PART")]
        Marcs,
        [Description("SOCT_PART")]
        Societes,
        [Description("SURF_PART")]
        Surfaces,
        [Description("CTTF_PART")]
        Contrats ,
        [Description("RUBQ_PART")]
        Rubriques,
        [Description("ARTC_PART")]
        Articles,
        [Description("MCUE_PART")]
        PalettesCueillette
    }

    [JsonConverter (typeof(StringEnumConverter<DeliveryType>))]
    public enum DeliveryType 
    {
        /// <summary>
        /// NotDefined is both value 0, the default of an unset field, and the member with the empty
        /// code.
        /// </summary>
        [EnumMember(Value = "")]
        NotDefined,
        [EnumMember(Value = "A")]
        Purchase,
        [EnumMember(Value = "R")]
        Harvest
    }

    [JsonConverter(typeof(StringEnumConverter<QualityCriterionDataType>))]
    public enum QualityCriterionDataType
    {
        [EnumMember(Value = "A")]
        Alphanumeric,
        [EnumMember(Value = "N")]
        Numeric,
        [EnumMember(Value = "D")]
        Date,
        [EnumMember(Value = "L")]
        ValueList
    }
}
