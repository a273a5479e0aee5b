using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Harvest.Parcels
{
    /// <summary>
    /// Contract settlement parcel
    /// </summary>
    public class HarvestParcelInfo
    {
        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [JsonPropertyName("identifiant")]
        public string Identifier { get; set; }


        /// <summary>
        /// Code de la parcelle
        /// </summary>
        [JsonPropertyName("codeParcelle")]
        public string ParcelCode { get; set; }


        /// <summary>
        /// Nom usuel de la parcelle
        /// </summary>
        [JsonPropertyName("nomParcelle")]
        public string ParcelUsualName { get; set; }


        /// <summary>
        /// Surface totale de la parcelle
        /// </summary>
        [JsonPropertyName("surfaceAdministrative")]
        public decimal AdministrativeArea { get; set; }


        /// <summary>
        /// Surface plantée (ha)
        /// </summary>
        [JsonPropertyName("surfacePlantee")]
        public decimal Area { get; set; }


        /// <summary>
        /// Code du cépage
        /// </summary>
        [JsonPropertyName("codeCepage")]
        public string GrapeVarietyCode { get; set; }


        /// <summary>
        /// Libellé du cépage
        /// </summary>
        [JsonPropertyName("libelleCepage")]
        public string GrapeVarietyLabel { get; set; }


        /// <summary>
        /// Code du cru
        /// </summary>
        [JsonPropertyName("codeCru")]
        public string VineyardCode { get; set; }


        /// <summary>
        /// Libellé du cru
        /// </summary>
        [JsonPropertyName("libelleCru")]
        public string VineyardLabel { get; set; }


        /// <summary>
        /// Code de l'entité bailleurs
        /// </summary>
        [JsonPropertyName("codeEntite")]
        public string EntityCode { get; set; }


        /// <summary>
        /// Nom de l'entité bailleurs
        /// </summary>
        [JsonPropertyName("nomEntite")]
        public string EntityName { get; set; }


        /// <summary>
        /// Code de l'exploitant
        /// </summary>
        [JsonPropertyName("exploitant")]
        public string FarmerCode { get; set; }


        /// <summary>
        /// Nom de l'exploitant
        /// </summary>
        [JsonPropertyName("nomExploitant")]
        public string FarmerName { get; set; }


        /// <summary>
        /// Informations complémentaires
        /// </summary>
        [JsonPropertyName("informations")]
        public IList<HarvestParcelInformation> Informations { get; set; }


        /// <summary>
        /// Géométrie
        /// </summary>
        [JsonPropertyName("geometrie")]
        public string Geometry { get; set; }
    }


    /// <summary>
    /// Harvest parcel information info
    /// </summary>
    public class HarvestParcelInformation
    {
        /// <summary>
        /// Libellé
        /// </summary>
        [JsonPropertyName("libelle")]
        public string Label { get; set; }


        /// <summary>
        /// Valeur
        /// </summary>
        [JsonPropertyName("valeur")]
        public string Value { get; set; }


        /// <summary>
        /// Code
        /// </summary>
        [JsonPropertyName("code")]
        public string Code { get; set; }
    }


    /// <summary>
    /// Geometry info
    /// </summary>
    public class ParcelGeometryInfo
    {
        /// <summary>
        /// Numéro d'identification de la parcelle
        /// </summary>
        [JsonPropertyName("identifiant")]
        public string ParcelIdentifier { get; set; }


        /// <summary>
        /// Géométrie
        /// </summary>
        [JsonPropertyName("geometrie")]
        public string Geometry { get; set; }
    }
}
