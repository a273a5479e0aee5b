/*
 * Describes an inventory header as JSON: its number, label, site, creator and operator, instants
 * for the inventory, creation, sending and validation, a type and a status, and its list of detail
 * lines. The type and status are nested enums whose members each carry a short code in a
 * Description attribute and are handled by a custom converter.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Common.Serialization;
using System.ComponentModel;
using static Id.Cuverie.Model.Inventory.InventoryHeaderInfo;

namespace Id.Cuverie.Model.Inventory
{
    public class InventoryHeaderInfo
    {
        [JsonPropertyName("numero")]
        [JsonReadOnly]
        public string? InventoryNumber { get; set; }

        [JsonPropertyName("nom")]
        public string? Label { get; set; }

        [JsonPropertyName("codeSite")]
        public string? Site { get; set; }

        [JsonPropertyName("createur")]
        public string? Creator { get; set; }

        [JsonPropertyName("realisateur")]
        public string? Operator { get; set; }

        [JsonPropertyName("dateHeure")]
        public DateTime? InventoryInstant { get; set; }

        /// <summary>
        /// Type and Status are non-nullable enums, so an absent property leaves the first member:
        /// Manual for Type and Created for Status.
        /// </summary>
        [JsonPropertyName("type")]
        public InventoryType Type { get; set; }

        [JsonPropertyName("statut")]
        public InventoryStatus Status { get; set; }

        /// <summary>
        /// Creation, sending and validation instants are all nullable, so a header can leave the
        /// later ones unset.
        /// </summary>
        [JsonPropertyName("dateHeureCreation")]
        public DateTime? CreationInstant { get; set; }

        [JsonPropertyName("dateHeureEnvoi")]
        public DateTime? SendingInstant { get; set; }

        [JsonPropertyName("dateHeureValidation")]
        public DateTime? ValidationInstant { get; set; }

        /// <summary>
        /// The detail list is nullable and not initialised here, so a header can arrive without
        /// lines and readers must check for null.
        /// </summary>
        [JsonPropertyName("detailInventaire")]
        public IList<InventoryDetailInfo>? InventoryDetails { get; set; }

        [JsonConverter(typeof(StringEnumConverter<InventoryType>))]
        public enum InventoryType
        {
            [Description("M")]
            Manual,
            [Description("A")]
            Automatic,
            [Description("U")]
            TankByTank
        }

        [JsonConverter(typeof(StringEnumConverter<InventoryStatus>))]
        public enum InventoryStatus
        {
            [Description("CRE")]
            Created,
            [Description("ENV")]
            Sent,
            [Description("ENC")]
            Running,
            [Description("VAL")]
            Valide
        }
    }
}
