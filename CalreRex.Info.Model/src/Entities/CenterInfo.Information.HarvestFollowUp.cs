using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations du suivi cueillette
    /// </summary>
    #region JsonTags

    #endregion
    public class HarvestFollowUpSettings
    {
        #region Propriétés

        #region UtiliserTravees
        /// <summary>
        /// Utiliser les travées
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("gestionTravees")]
        #endregion
        public bool ManageDocks
        {
            // The JSON key is "gestionTravees" and does not follow the property name. Keep the
            // attribute when renaming, or stored settings will read back as false.
            get;
            set;
        }

        #region gestionNoteQualite
        /// <summary>
        /// Gère la qualité
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("gestionNoteQualite")]
        #endregion
        public bool ManageQualityNotation
        { get; set; }

        #region GrilleCalcul
        /// <summary>
        /// Grille de calcul
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("grilleCalcul")]
        #endregion
        public string CalculationGrid
        { get; set; }

        #region CreationPalettesQuai
        /// <summary>
        /// Les quais peuvent créer des palettes
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("creationPalettesQuai")]
        #endregion
        public bool DockCanCreatePalettes
        { get; set; }

        #region CreationPalettesApports
        /// <summary>
        /// Les apports peuvent créer des palettes
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("creationPalettesApports")]
        #endregion
        public bool ApportsCanCreatePalettes
        { get; set; }

        #region ModeleConfirmationExpedition
        /// <summary>
        /// Modèle de confirmation d’expédition
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("modeleConfirmationExpedition")]
        #endregion
        public string ExpeditionConfirmationModel
        { get; set; }

        #region ChangementDonneesParcellaires
        /// <summary>
        /// Changement des données parcellaires
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("changementDonneesParcellaires")]
        #endregion
        public bool CanChangeParcelData
        { get; set; }

        #region RechercheAvecPalettesNonExpediees
        /// <summary>
        /// Recherche avec palettes non expédiées
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("rechercheAvecPalettesNonExpediees")]
        #endregion
        public bool SearchIncludeNonSentPalettes
        { get; set; }

        #region CameraProfilQuai
        /// <summary>
        /// Camera profil des cagettes avec scan quai
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("cameraProfilLots")]
        #endregion
        public bool CameraInDockProfile
        { get; set; }

        #region ActiverTotOptique
        /// <summary>
        /// Activer le tri optique
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("activerTriOptique")]
        #endregion
        public bool EnableOpticalSort
        { get; set; }
        #endregion
    }
}
