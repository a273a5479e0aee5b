using System;
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Informations des lots
    /// </summary>
    #region JsonTags

    #endregion
    public class BatchInformations
    {
        #region Propriétés

        #region ValeursDefautFormulaire
        /// <summary>
        /// Valeurs par défaut du formulaire lot
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("valeursDefaut")]
        #endregion
        public DefaultValues DefaultBatchValues
        { get; set; }

        #region EtatAutoFormulairePlanchotCreation
        /// <summary>
        /// Etat du formulaire planchot à la création d'un lot
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("planchotCreation")]
        #endregion
        public bool EditSheetOnCreation
        { get; set; }

        #region InformationsPlanchot
        /// <summary>
        /// Informations du planchot
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("planchot")]
        #endregion
        public BatchSheet Sheet
        { get; set; }

        #region CreationLotsAuto
        /// <summary>
        /// Création des lots automatique
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("creationAuto")]
        #endregion
        public bool AutoCreation
        { get; set; }
        #endregion

        /// <summary>
        /// Valeurs par défaut du formulaire lot
        /// </summary>
        public class DefaultValues
        {
            #region Propriétés
            #region Capacite
            /// <summary>
            /// Capacité du lot
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("capacite")]
            #endregion
            public long Capacity
            { get; set; }

            #region Type
            /// <summary>
            /// Type du lot
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("type")]
            #endregion
            public string Type
            { get; set; }

            #region Produit
            /// <summary>
            /// Produit
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("produit")]
            #endregion
            public string Product
            { get; set; }

            #region Cepage
            /// <summary>
            /// Cépage
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("cepage")]
            #endregion
            public string GrapeVariety
            { get; set; }

            #region Commune
            /// <summary>
            /// Commune
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("commune")]
            #endregion
            public string Town
            { get; set; }

            #region TypeLivraison
            /// <summary>
            /// Type de livraison
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("typeLivraison")]
            #endregion
            public string DeliveryType
            { get; set; }

            #region Tiers
            /// <summary>
            /// Tiers destinataire
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("destinataire")]
            #endregion
            public string Recipient
            { get; set; }
            #endregion
        }

        /// <summary>
        /// Print settings for the batch sheet, read from "lots.planchot". CopyCount is an int with
        /// no range check, so zero or a negative value is accepted as is. The Edit* flags are
        /// independent: several can be true at once, and each one asks for a print at its own event
        /// (creation, end of batch, end of weighing bill, transfer, change).
        /// </summary>
        public class BatchSheet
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

            #region EtatRendu
            /// <summary>
            /// Etat de rendu
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("etat")]
            #endregion
            public string CustomReport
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

            #region EditerAuto
            /// <summary>
            /// On édite le planchot à la création d'un lot
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerApresCreation")]
            #endregion
            public bool EditAfterCreation
            { get; set; }

            #region EditerApresFinLot
            /// <summary>
            /// On imprime le planchot à la fin du lot
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerApresFinLot")]
            #endregion
            public bool EditAfterEnd
            { get; set; }

            #region Reedition
            /// <summary>
            /// Réédition lors de la modifications des informations du lot
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("reediterApresChangement")]
            #endregion
            public bool EditAfterChanges
            { get; set; }

            #region EditerApresFinBon
            /// <summary>
            /// On imprime le planchot à la fin d'un bon d'entrée
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerApresFinBon")]
            #endregion
            public bool EditAfterWeighinBillEnd
            { get; set; }

            #region EditerApresTransfert
            /// <summary>
            /// On imprime le planchot après un transfert
            /// </summary>
            #endregion
            #region JsonTags
            [JsonPropertyName("editerApresTransfert")]
            #endregion
            public bool EditAfterTransfer
            { get; set; }
            #endregion
        }
    }
}
