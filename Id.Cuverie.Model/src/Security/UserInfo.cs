/*
 * Holds one user's account, contact and permission data as exchanged in JSON. The password, its
 * storage method and its change date are kept out of JSON both ways.
 */
namespace Id.Cuverie.Model.Security
{
    using System;
    using System.Text.Json.Serialization;

    public class UserInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("nom")]
        public string NomUtilisateur { get; set; }

        [JsonPropertyName("nomReduit")]
        public string NomReduit { get; set; }

        /// <summary>
        /// JsonIgnore keeps the password out of both serialization and deserialization. A JSON
        /// payload can never set it and responses never carry it, so code must fill it directly.
        /// </summary>
        [JsonIgnore]
        public string MotDePasse { get; set; }

        [JsonIgnore]
        public string MethodeStockage { get; set; }

        /// <summary>
        /// Also ignored by the serializer, so it stays null after deserialization unless code sets
        /// it.
        /// </summary>
        [JsonIgnore]
        public DateTime? DateChangementMdp { get; set; }

        /// <summary>
        /// When the key is absent from JSON, Niveau reads as 0, the same as an explicit 0.
        /// </summary>
        [JsonPropertyName("niveau")]
        public int Niveau { get; set; }

        [JsonPropertyName("groupe")]
        public string Groupe { get; set; }

        [JsonPropertyName("adresse1")]
        public string Adresse1 { get; set; }

        [JsonPropertyName("adresse2")]
        public string Adresse2 { get; set; }

        [JsonPropertyName("codePostal")]
        public string CodePostal { get; set; }

        [JsonPropertyName("ville")]
        public string Ville { get; set; }

        [JsonPropertyName("telephone1")]
        public string Telephone1 { get; set; }

        [JsonPropertyName("telephone2")]
        public string Telephone2 { get; set; }

        [JsonPropertyName("email")]
        public string Email { get; set; }

        [JsonPropertyName("fax")]
        public string NumeroFax { get; set; }

        [JsonPropertyName("fonction")]
        public string Fonction { get; set; }

        [JsonPropertyName("observations")]
        public string Observations { get; set; }

        [JsonPropertyName("administrateurSites")]
        public bool AdministrateurSites { get; set; }

        [JsonPropertyName("avertModificationPlan")]
        public bool AvertirSurModificationPlan { get; set; }

        [JsonPropertyName("transporteur")]
        public string Transporteur { get; set; }

        /// <summary>
        /// Serialized as "actif". A missing key gives false, so an omitted flag reads the same as
        /// inactive.
        /// </summary>
        [JsonPropertyName("actif")]
        public bool DonneeActive { get; set; }

        [JsonPropertyName("ordre")]
        public string Ordre { get; set; }
    }
}
