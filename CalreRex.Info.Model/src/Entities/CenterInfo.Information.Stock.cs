using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations du stock
    /// </summary>
    #region JsonTags

    #endregion
    public class StockInformations
    {
        #region Propriétés

        #region DepotDroit
        /// <summary>
        /// Dépôt des droits
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("depotDroit")]
        #endregion
        public bool DutyDeposit
        { get; set; }

        #region DepotPhysique
        /// <summary>
        /// Dépôt physique
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("depotPhysique")]
        #endregion
        public bool PhysicalDeposit
        { get; set; }
        #endregion
    }
}
