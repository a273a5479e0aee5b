/*
 * Holds five settings for the WineryInterface block of a center as plain auto-properties read and
 * written by System.Text.Json: three short codes and two strings, each under the French key in its
 * JsonPropertyName. There is no validation, and the only defaults are zero and null.
 */
using System;
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations des cuveries
    /// </summary>
    #region JsonTags

    #endregion
    public class WineryInterface
    {
        #region Propriétés

        #region Traitement
        /// <summary>
        /// Traitement
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("traitement")]
        #endregion
        public short Processing
        {
            // Any short is accepted as it is; a JSON number with a fraction or outside
            // −32768..32767 makes deserialization throw.
            get;
            set;
        }

        #region Etape
        /// <summary>
        /// Etape
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("etapeTransfert")]
        #endregion
        public short TransferStep
        {
            // The same short rules apply as for Processing; the wire key is etapeTransfert.
            get;
            set;
        }

        #region ModeRetransfert
        /// <summary>
        /// Mode de retransfert
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("modeRetransfert")]
        #endregion
        public short RetransferMode
        { get; set; }

        #region TypeEstimation
        /// <summary>
        /// Type d'estimation
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("typeEstimation")]
        #endregion
        public string EstimationType
        { get; set; }

        #region ImporterExpedition
        /// <summary>
        /// Importer expédition
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("importExpeditions")]
        #endregion
        public string ImportExpeditions
        {
            // This is free text: a JSON boolean or number under importExpeditions is not converted
            // and makes deserialization throw.
            get;
            set;
        }
        #endregion
    }
}
