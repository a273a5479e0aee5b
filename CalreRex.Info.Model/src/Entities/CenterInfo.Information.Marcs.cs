using System;
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations des marcs & Rebêches
    /// </summary>
    #region JsonTags

    #endregion
    public class MarcInformations
    {
        #region Propriétés

        #region InformationsRebeches
        /// <summary>
        /// Informations des rebêches
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("rebeches")]
        #endregion
        public RebechesInformations Rebeches
        { get; set; }

        #region ValeursDefautFormulaire
        /// <summary>
        /// Valeurs par défaut du formulaire
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("valeursDefaut")]
        #endregion
        public DefaultValues MarcDefaultValues
        { get; set; }

        #region ControlePressoir
        /// <summary>
        /// Contrôle des pressoirs
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("controlePressoir")]
        #endregion
        public bool ControlPressUse
        { get; set; }

        #region ControleCapacite
        /// <summary>
        /// Contrôle de la capacité des pressoirs
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("controleCapacite")]
        #endregion
        public bool ControlPressCapacity
        { get; set; }

        #region ParticulariteLotCopie1
        /// <summary>
        /// Particularité du lot à copier 1
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particulariteLotCopie1")]
        #endregion
        public byte CopiedCustomData1
        { get; set; }

        #region ParticulariteLotCopie2
        /// <summary>
        /// Particularité du lot à copier 2
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particulariteLotCopie2")]
        #endregion
        public byte CopiedCustomData2
        { get; set; }

        #region ParticulariteLotCopie3
        /// <summary>
        /// Particularité du lot à copier 3
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particulariteLotCopie3")]
        #endregion
        public byte CopiedCustomData3
        { get; set; }

        #region ParticulariteLotCopie4
        /// <summary>
        /// Particularité du lot à copier 4
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particulariteLotCopie4")]
        #endregion
        public byte CopiedCustomData4
        { get; set; }

        #region ParticulariteLotCopie5
        /// <summary>
        /// Particularité du lot à copier 5
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particulariteLotCopie5")]
        #endregion
        public byte CopiedCustomData5
        { get; set; }

        #region InformationsPlanchot
        /// <summary>
        /// Informations du planchot
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("planchot")]
        #endregion
        public MarcSheet Sheet
        { get; set; }
        #endregion

        /// <summary>
        /// Informations des rebêches
        /// </summary>
        public class RebechesInformations
        {
            #region Propriétés

            #region RebechesMaxiLivreur
            /// <summary>
            /// Maxi rebêches pour les livreurs
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("rebechesMaxiLivreur")]
            #endregion
            public double MaxiHarvesterVolume
            { get; set; }

            #region ModeRepartitionRebeches
            /// <summary>
            /// Mode répartition des rebêches
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("modeRepartitionRebeches")]
            #endregion
            public string DistributionMode
            { get; set; }

            #region LienEnlevementsRebeches
            /// <summary>
            /// Lié aux enlèvements rebêches
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("lienEnlevementsRebeches")]
            #endregion
            public bool ExpeditionsInterface
            { get; set; }

            #region GereIgRatafia
            /// <summary>
            /// Gère IG Ratafia
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("gereIgRatafia")]
            #endregion
            public bool IgRatafiaHandling
            { get; set; }
            #endregion
        }

        /// <summary>
        /// Valeurs par défaut du formulaire
        /// </summary>
        public class DefaultValues
        {
            #region Propriétés
            #region Pressoir
            /// <summary>
            /// Pressoir
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("pressoir")]
            #endregion
            public string Press
            { get; set; }

            #region Fraction
            /// <summary>
            /// Type de fraction
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("fraction")]
            #endregion
            public string Fraction
            { get; set; }
            #endregion
        }
        
        /// <summary>
        /// Informations du planchot
        /// </summary>
        public class MarcSheet
        {
            #region Propriétés
            #region NombreExemplaires
            /// <summary>
            /// Nombre d'exemplaires
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("nbExemplaires")]
            #endregion
            public int CopyCount
            { get; set; }
            #region EditerCommune
            /// <summary>
            /// On édite la commune
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerCommune")]
            #endregion
            public bool EditTown
            { get; set; }

            #region EditerRegroupement
            /// <summary>
            /// On édite le regroupement des cépages
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerRegroupementCru")]
            #endregion
            public bool EditVintageGroup
            { get; set; }

            #region EditerVolumeFractions
            /// <summary>
            /// On édite le volume des fractions
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerVolumesFractionnement")]
            #endregion
            public bool EditFractionsVolume
            { get; set; }

            #region EditerVolumeRebeches
            /// <summary>
            /// On édite le volume des rebêches
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerVolumeRebeches")]
            #endregion
            public bool EditRebechesVolume
            { get; set; }

            #region Reedition
            /// <summary>
            /// Réédition lors de la modifications des informations du marc / rebêches
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("reediterApresChangement")]
            #endregion
            public bool EditAfterChanges
            { get; set; }

            #region EditerProvisoire
            /// <summary>
            /// On imprime un planchot provisoire
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerProvisoire")]
            #endregion
            public bool EditTemporary
            { get; set; }

            #region EditerDefinitive
            /// <summary>
            /// On imprime un planchot définitive
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerDefinitive")]
            #endregion
            public bool EditDefinitive
            { get; set; }
            #endregion
        }
    }
}
