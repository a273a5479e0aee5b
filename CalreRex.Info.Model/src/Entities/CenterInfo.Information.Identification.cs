using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Eléments d'identification
    /// </summary>
    #region JsonTags

    #endregion
    public class IdentificationInformations
    {
        #region Propriétés

        #region CommuneDeclantion
        /// <summary>
        /// Commune de déclaration
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("communeDeclaration")]
        #endregion
        public string DeclarativeTown
        { get; set; }

        #region NumeroCivc
        /// <summary>
        /// Numéro CIVC
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("numeroCivc")]
        #endregion
        public string CivcNumber
        { get; set; }

        #region NumeroEVV
        /// <summary>
        /// Numéro EVV
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("evv")]
        #endregion
        public string EvvNumber
        { get; set; }

        #region Agrement
        /// <summary>
        /// Numéro d'agrément
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("agrement")]
        #endregion
        public string AgreementNumber
        { get; set; }

        #region IdentifiantCivc
        /// <summary>
        /// Identifiant CIVC
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("identifiantCivc")]
        #endregion
        public string CivcIdentifier
        { get; set; }

        #region CodeSolrinex
        /// <summary>
        /// Code externe SOLRINEX
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("codeSolrinex")]
        #endregion
        public string SolrinexCode
        { get; set; }

        #region CodeGfa
        /// <summary>
        /// Code externe GFA
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("codeGfa")]
        #endregion
        public string GfaCode
        { get; set; }

        #region CodeExterne
        /// <summary>
        /// Code externe
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("codeExterne")]
        #endregion
        public string ExternalCode
        { get; set; }
        #endregion
    }
}
