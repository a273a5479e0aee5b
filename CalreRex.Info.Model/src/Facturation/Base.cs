using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Facturation
{
    /// <summary>
    /// Codes are in Description, not EnumMember, so JSON does not use them unless code elsewhere
    /// reads the attribute.
    /// </summary>
    public enum DocumentStep
    {
        [Description("CAL")]
        Computation,
        [Description("CDE")]
        Order,
        [Description("FAC")]
        Invoice
    }

    /// <summary>
    /// Mode de calcul pour trier les tiers 
    /// </summary>
    public enum InvoicedThirdType
    {
        /// <summary>
        /// Livreurs
        /// </summary>
        [Description("L")]
        Harvester,
        /// <summary>
        /// Pressuriers
        /// </summary>
        [Description("P")]
        Press,
        /// <summary>
        /// Courtier
        /// </summary>
        [Description("C")]
        Broker,
        /// <summary>
        /// Destinataires
        /// </summary>
        [Description("D")]
        Recipient
    }

    /// <summary>
    /// Nature des mouvement
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<OperationNatureKind>))]
    public enum OperationNatureKind
    {
        /// <summary>
        /// Tous mouvement 
        /// </summary>
        [EnumMember(Value = "")]
        Undefined,
        /// <summary>
        /// Bien
        /// </summary>
        [EnumMember(Value = "BIE")]
        GoodsDelivery,
        /// <summary>
        /// Service
        /// </summary>
        [EnumMember(Value = "SER")]
        ServicesProvision
    }

    /// <summary>
    /// Blank maps to None; the trailing comma after Sale adds no member.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<PurchaseSaleType>))]
    public enum PurchaseSaleType
    {
        [EnumMember(Value = "")]
        None,
        /// <summary>
        /// Achat
        /// </summary>
        [EnumMember(Value = "A")]
        Purchase,
        /// <summary>
        /// Vente
        /// </summary>
        [EnumMember(Value = "V")]
        Sale,
    }
}
