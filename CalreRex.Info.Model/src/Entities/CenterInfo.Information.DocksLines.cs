using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations des quais
    /// </summary>
    #region JsonTags

    #endregion
    public class DockLines
    {
        #region Propriétés

        #region Quai
        /// <summary>
        /// Gestion des quais
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("gere")]
        #endregion
        public bool Handling
        { get; set; }

        #region ModeDepassement
        /// <summary>
        /// Mode dépassement des quais
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("modeDepassement")]
        #endregion
        public string ExceedingMode
        { get; set; }

        #region ModeTestDepassement
        /// <summary>
        /// Mode test dépassement des quais
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("modeTestDepassement")]
        #endregion
        public string ExceedingTestMode
        { get; set; }

        #region Information1
        /// <summary>
        /// Code des informations à afficher 1
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("information1")]
        #endregion
        public string DisplayInformation1
        { get; set; }

        #region Information2
        /// <summary>
        /// Code des informations à afficher 2
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("information2")]
        #endregion
        public string DisplayInformation2
        { get; set; }

        #region Information3
        /// <summary>
        /// Code des informations à afficher 3
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("information3")]
        #endregion
        public string DisplayInformation3
        { get; set; }
        #endregion
    }
}
