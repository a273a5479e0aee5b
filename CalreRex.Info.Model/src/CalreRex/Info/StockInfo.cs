using System;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info
{
    /// <summary>
    /// Ce type permet de spécifier les types de dépôts affichés dans les états de stocks
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<StockNature>))]
    public enum StockNature
    {
        /// <summary>
        /// Declared in namespace CalreRex.Info, not under Model.Stocks, despite sitting in this
        /// file.
        /// </summary>
        [EnumMember(Value = "RAI")]
        Grapes,
        [EnumMember(Value = "BOU")]
        Bottles,
        [EnumMember(Value = "CRC")]
        Wines,
        [EnumMember(Value = "FRN")]
        Supplies,
        /// <summary>
        /// The trailing comma after Misc adds no member.
        /// </summary>
        [EnumMember(Value = "DIV")]
        Misc,
    }
}

namespace CalreRex.Info.Model.Stocks
{
    /// <summary>
    /// Permet de spécifier le critère de tri dans l'état des stocks
    /// </summary>
    public enum StockOrder
    {
        /// <summary>
        /// Each name spells the sort keys in order; for example the first sorts by depot, then
        /// harvester, article, year and batch.
        /// </summary>
        DepotLivreurArticleAnneeLot,
        DepotArticleAnneeLotLivreur,
        DepotArticleLotAnneeLivreur
    }

    /// <summary>
    /// Flags enum: values combine by bitwise OR, e.g. Deposit | Article = 1 + 8 = 9.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<StockStateBreak>))]
    [Flags]
    public enum StockStateBreak
    {
        /// <summary>
        /// None is 0, so it is the "no break" value and the default.
        /// </summary>
        [EnumMember(Value = "")]
        None = 0,

        [EnumMember(Value = "depot")]
        Deposit = 1,

        [EnumMember(Value = "livreur")]
        Harvester = 2,

        [EnumMember(Value = "emplacement")]
        Location = 4,

        [EnumMember(Value = "article")]
        Article = 8,

        [EnumMember(Value = "lot")]
        Batch = 16,

        [EnumMember(Value = "annee")]
        Year = 32,

        /// <summary>
        /// All is -1, every bit set, so it contains every other flag and any added later.
        /// </summary>
        [EnumMember(Value = "tout")]
        All = -1
    }
    /// <summary>
    /// Permet de spécifier le type de stock qui sera édité dans le récapitulatif des stocks
    /// </summary>
    public enum StockTypeInfo
    {
        /// <summary>
        /// Plain members, no codes.
        /// </summary>
        Physical,
        Duty
    };

    public enum StockUnitType
    {
        /// <summary>
        /// Plain members; the order sets the underlying numbers.
        /// </summary>
        ArticleQuantity,
        BottleEquivalentQuantity,
        HectoliterQuantity
    };
}
