using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;


namespace CalreRex.Info.Model.CapitalShare
{
    /// <summary>
    /// Permet de décrire l'ordre de tri des résultats dans l'état des capitaux
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<CapitalStateOrderInfo>))]
    public enum CapitalStateOrderInfo
    {
        /// <summary>
        /// Each code names the sort order: "TiersProduit" sorts by third then product,
        /// "ProduitTiers" by product then third.
        /// </summary>
        [EnumMember(Value = "TiersProduit")] ThirdProduct,
        [EnumMember(Value = "ProduitTiers")] ProductThird
    }

}
