using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations des apports
    /// </summary>
    #region JsonTags

    #endregion
    public class DeliveriesParameters
    {
        #region Propriétés

        #region TypeProduit
        /// <summary>
        /// Information type produit
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("typeProduit")]
        #endregion
        public string ProductType
        { get; set; }
        #endregion
    }
}
