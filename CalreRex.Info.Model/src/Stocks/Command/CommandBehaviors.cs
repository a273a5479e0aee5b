using Id.Common.Serialization;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
    /// <summary>
    /// Comportement d'une commande si les conditions d'achat sans droit existent pour le couple tiers/article de la commande
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<DutyArticlesBehavior>))]
    public enum DutyArticlesBehavior
    {
        /// <summary>
        /// The codes are French words stored as is; renaming members is harmless but changing codes
        /// is not.
        /// </summary>
        [EnumMember(Value = "Conserver")]
        Keep,
        [EnumMember(Value = "Initialiser")]        //Si conditions non-droit alors créer les articles non-droit
        InitializeWithAssociatedArticle,
        [EnumMember(Value = "RecalculerQuantites")] //Si conditions non-droit alors utiliser les quantités de l'article principal
        RecomputeQuantities 
    }

    [JsonConverter(typeof(StringEnumConverter<DeliveryAddressType>))]
    public enum DeliveryAddressType
    {
        /// <summary>
        /// "ATI" selects the third's address and "ARG" the customs address.
        /// </summary>
        [EnumMember(Value = "ATI")]
        ThirdAddress,
        [EnumMember(Value = "ARG")]
        CustomsAddress
    }
}
