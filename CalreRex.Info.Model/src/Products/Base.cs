/*
 * Declares product enums for claims, pressing fractions, colors, product types and appellation
 * kinds, each with EnumMember codes and StringEnumConverter for JSON.
 */
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Id.Common.Serialization;


namespace CalreRex.Info.Model.Products
{
    [JsonConverter(typeof(StringEnumConverter<ClaimType>))]
    public enum ClaimType
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "I")]
        Alike,
        [EnumMember(Value = "P")]
        VintageScale
    }

    ///<summary>
    /// Types de fractions
    ///</summary>
	[JsonConverter(typeof(StringEnumConverter<FractionTypeGender>))]
    public enum FractionTypeGender
    {
        /// <summary>
        /// Values start at 1, so default(FractionTypeGender), which is 0, is no named member and
        /// has no code. The explicit values 1 to 5 stay fixed even if the members are reordered.
        /// </summary>
        [EnumMember(Value = "C")]
        Cuvee = 1,
        [EnumMember(Value = "T")]
        Taille = 2,
        [EnumMember(Value = "R")]
        Rebeche = 3,
        [EnumMember(Value = "B")]
        Bourbes = 4,
        [EnumMember(Value = "A")]
        Autres = 5
    }

    [JsonConverter(typeof(StringEnumConverter<ProductColor>))]
    public enum ProductColor
    {
        [EnumMember(Value = "BLC")]
        White,
        [EnumMember(Value = "RGE")]
        Red,
        [EnumMember(Value = "ROS")]
        Rose
    }

    /// <summary>
    /// Shares the codes CHA, VCC, RRY and AUT with DeclarationKind, but the numeric values differ
    /// because DeclarationKind starts with None. For example, Champagne is 0 here and 1 there.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<ProductType>))]
    public enum ProductType
    {
        [EnumMember(Value = "CHA")]
        Champagne,
        [EnumMember(Value = "RRY")]
        RoseDeRicey,
        [EnumMember(Value = "VCC")]
        VCC,
        [EnumMember(Value = "ALS")]
        Alsace,
        [EnumMember(Value = "BOR")]
        Bordeaux,
        [EnumMember(Value = "BOU")]
        Bourgogne,
        [EnumMember(Value = "BJL")]
        Beaujolais,
        [EnumMember(Value = "LAN")]
        Languedoc,
        [EnumMember(Value = "CDR")]
        CoteDuRhone,
        [EnumMember(Value = "SAV")]
        Savoie,
        [EnumMember(Value = "PRO")]
        Provence,
        [EnumMember(Value = "LOI")]
        Loire,
        /// <summary>
        /// Mud and Rebeches parallel the Bourbes and Rebeche fraction kinds above, but they use
        /// their own codes, BRB and REB, rather than B and R.
        /// </summary>
        [EnumMember(Value = "BRB")]
        Mud,
        [EnumMember(Value = "REB")]
        Rebeches,
        [EnumMember(Value = "AUT")]
        Other
    }

    /// <summary>
    /// Catégories d'appellations possibles
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<DeclarationKind>))]
    public enum DeclarationKind
    {
        /// <summary>
        /// None, with the empty code, is value 0 and the default.
        /// </summary>
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "CHA")]
        Champagne,
        [EnumMember(Value = "VCC")]
        Vcc,
        [EnumMember(Value = "RRY")]
        Riceys,
        [EnumMember(Value = "AUT")]
        Other
    }
}
