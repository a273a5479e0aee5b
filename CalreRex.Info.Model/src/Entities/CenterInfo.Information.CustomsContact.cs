using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations du contact douanes
    /// </summary>
    #region JsonTags

    #endregion
    public class CustomsContact
    {
        #region Propriétés

        #region Nom
        /// <summary>
        /// Nom
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("nom")]
        #endregion
        public string Name
        { get; set; }

        #region Adresse1
        /// <summary>
        /// Adresse ligne 1
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("adresse1")]
        #endregion
        public string Address1
        { get; set; }

        #region Adresse2
        /// <summary>
        /// Adresse ligne 2
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("adresse2")]
        #endregion
        public string Address2
        { get; set; }

        #region Adresse3
        /// <summary>
        /// Adresse ligne 3
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("adresse3")]
        #endregion
        public string Address3
        { get; set; }

        #region CodePostal
        /// <summary>
        /// Code postal
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("codePostal")]
        #endregion
        public string PostalCode
        { get; set; }

        #region Ville
        /// <summary>
        /// Ville
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("ville")]
        #endregion
        public string Town
        { get; set; }
        #endregion
    }
}
