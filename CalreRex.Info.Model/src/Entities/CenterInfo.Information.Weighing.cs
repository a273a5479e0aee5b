using System;
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations des pesées
    /// </summary>
    #region JsonTags

    #endregion
    public class WeighingInformations
    {
        #region Propriétés

        #region Systeme
        /// <summary>
        /// Système de pesée
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("systeme")]
        #endregion
        public string WeighingSystem
        { get; set; }

        #region PoidsMoyenMinCaisse
        /// <summary>
        /// Poids moyen minimal d'une cagette
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("poidsMoyenMinCaisse")]
        #endregion
        public int MinimumCrateAverageWeight
        { get; set; }

        #region PoidsMoyenMaxCaisse
        /// <summary>
        /// Poids moyen maximal d'une cagette
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("poidsMoyenMaxCaisse")]
        #endregion
        public int MaximumCrateAverageWeight
        { get; set; }

        #region ComportementSiHorsBorne
        /// <summary>
        /// Comportement si le poids est hors des bornes
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("comportementSiHorsBorne")]
        #endregion
        public short OutOfBoundsBehaviour
        { get; set; }

        #region ModeScanPalette
        /// <summary>
        /// Mode scan étiquette palette
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("modeScanPalette")]
        #endregion
        public PaletteScanMode PaletteScanMode
        { get; set; }

        #region CriteresAuto
        /// <summary>
        /// Critères automatiques
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("criteresAuto")]
        #endregion
        public string AutoCriteria
        { get; set; }

        #region GestionCharroi
        /// <summary>
        /// Gestion des charrois
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("gestionCharroi")]
        #endregion
        public bool CartageHandling
        { get; set; }

        #region AfficherDateCueillette
        /// <summary>
        /// Gestion de la date de cueillette
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("gestionDateCueillette")]
        #endregion
        public bool HarvestDateHandling
        { get; set; }

        #region GestionTotaux
        /// <summary>
        /// Gestion des totaux Equipe/Fournisseur par poids, produit et catégorie
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("gestionTotauxEquipe")]
        #endregion
        public bool HarvestTeamReportHandling
        { get; set; }

        #region EtiquettePalette
        /// <summary>
        /// Etiquette palette
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("etiquettePalette")]
        #endregion
        public string PaletteLabel
        { get; set; }

        #region GestionLots
        /// <summary>
        /// Gestion des lots
        /// </summary>
        #endregion

        #region JsonTags
        [JsonPropertyName("gestionLots")]
        #endregion
        public BatchManagement BatchesManagement
        { get; set; }

        #region InformationsBon
        /// <summary>
        /// Informations du bon
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("bon")]
        #endregion
        public WeighingSheetInformations WeighingSheet
        { get; set; }
        #endregion

        /// <summary>
        /// Informations du bon
        /// </summary>
        public class WeighingSheetInformations
        {
            #region Propriétés
            #region SurchargeExemplaires
            /// <summary>
            /// Surcharge le nombre d'exemplaires Bon Cueillette
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("surchargeExemplaires")]
            #endregion
            public bool OverrideCopyCount
            { get; set; }

            #region NombreBons
            /// <summary>
            /// Nombre de Bons Cueillette
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("nombreBons")]
            #endregion
            public int CopyCount
            { get; set; }

            #region NombreBonsBailleur
            /// <summary>
            /// Nombre de Bons Cueillette Bailleur
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("nombreBonsBailleur")]
            #endregion
            public int BailleurCopyCount
            { get; set; }

            #region NombreTickets
            /// <summary>
            /// Nombre de Box-Tickets
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("nombreTickets")]
            #endregion
            public int TicketsCopyCount
            { get; set; }

            #region Observation1
            /// <summary>
            /// Observations 1
            /// </summary>
            #endregion

            #region JsonTags
            [JsonPropertyName("observation1")]
            #endregion
            public string Observation1
            { get; set; }

            #region Observation2
            /// <summary>
            /// Observations 2
            /// </summary>
            #endregion

            #region JsonTags
            [JsonPropertyName("observation2")]
            #endregion
            public string Observation2
            { get; set; }

            #region TypeCompteur
            /// <summary>
            /// Type de compteur
            /// </summary>
            #endregion

            #region JsonTags
            [JsonPropertyName("typeCompteur")]
            #endregion
            public string CounterType
            { get; set; }

            #region EditerDplc
            /// <summary>
            /// On édite les DPLC
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerDplc")]
            #endregion
            public bool EditDplc
            { get; set; }

            #region EnvoiBonMail
            /// <summary>
            /// Envoi des bons cueillette par mail
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("envoiBonMail")]
            #endregion
            public bool SendMail
            { get; set; }
            #endregion
        }
        
        /// <summary>
        /// Gestion des lots
        /// </summary>
        public class BatchManagement
        {
            #region Propriétés
            #region ModeRepetition
            /// <summary>
            /// Mode répétition des informations
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("modeRepetition")]
            #endregion
            public short RepetitionMode
            { get; set; }

            #region ModeVisualisation
            /// <summary>
            /// Mode visualisation des lots
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("modeVisualisation")]
            #endregion
            public short VisualisationMode
            { get; set; }

            #region LotsAvecLigneUniquement
            /// <summary>
            /// On recherche les lots avec ligne obligatoire
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("lotsAvecLigneUniquement")]
            #endregion
            public bool OnlyBatchesWithDock
            { get; set; }

            #region NumeroManuel
            /// <summary>
            /// Numéro de lot manuel
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("numeroManuel")]
            #endregion
            public bool ManualNumber
            { get; set; }

            #region AnnonceLots
            /// <summary>
            /// Annonce des lots
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("annonceLots")]
            #endregion
            public bool BatchAnnouncement
            { get; set; }
            #endregion
        }
    }
}
