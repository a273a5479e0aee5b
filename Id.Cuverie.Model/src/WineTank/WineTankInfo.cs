/*
 * Full description of one wine tank as exchanged in JSON. It covers identity and placement codes,
 * dimensions and shape, the current product and volume, several product-and-volume snapshots,
 * process flags, free parameters and an optional nested block of height data. English C# names map
 * to French JSON keys, so a property can be renamed without affecting JSON only while its
 * JsonPropertyName stays. When keys are missing, value types take their defaults: bools are false,
 * numbers 0 and enums their zero value, while the nullable dates stay null.
 */
namespace Id.Cuverie.Model.WineTank
{
    using System;
    using System.Text.Json.Serialization;

    public class WineTankInfo
    {
        [JsonPropertyName("code")]
        public string Code { get; set; }

        /// <summary>
        /// Location and Site hold codes read from "codeLieu" and "codeSite", not nested objects.
        /// </summary>
        [JsonPropertyName("codeLieu")]
        public string Location { get; set; }

        [JsonPropertyName("codeSite")]
        public string Site { get; set; }

        [JsonPropertyName("typeCuve")]
        public string TankType { get; set; }

        [JsonPropertyName("typeFroid")]
        public string ColdType { get; set; }

        [JsonPropertyName("typeUtilisation")]
        public string UseType { get; set; }

        [JsonPropertyName("codeInventaireRegie")]
        public string AdminInventoryCode { get; set; }

        /// <summary>
        /// Capacity, FermentationEmpty and MaxEmpty are doubles while the volumes below are
        /// decimals. C# has no implicit conversion between the two, so comparing them needs an
        /// explicit cast.
        /// </summary>
        [JsonPropertyName("capacite")]
        public double Capacity { get; set; }

        [JsonPropertyName("creuxFermentation")]
        public double FermentationEmpty { get; set; }

        [JsonPropertyName("creuxMaxi")]
        public double MaxEmpty { get; set; }

        [JsonPropertyName("coordonneesX")]
        public double XCoordinates { get; set; }

        [JsonPropertyName("coordonneesY")]
        public double YCoordinates { get; set; }

        [JsonPropertyName("dimension")]
        public int Dimension { get; set; }

        [JsonPropertyName("niveau")]
        public int Level { get; set; }

        [JsonPropertyName("forme")]
        public TankShape Shape { get; set; }

        [JsonPropertyName("dateMiseEnService")]
        public DateTime? CommissioningDate { get; set; }

        [JsonPropertyName("codeStade")]
        public string Stage { get; set; }

        [JsonPropertyName("codeProduit")]
        public string Product { get; set; }

        /// <summary>
        /// Volume pairs with Product. The same product-and-volume pairing repeats for the
        /// reference, archive, all-movements, valid-movements and recipient values.
        /// </summary>
        [JsonPropertyName("volume")]
        public decimal Volume { get; set; }

        [JsonPropertyName("kilos")]
        public double Kilos { get; set; }

        [JsonPropertyName("produitReference")]
        public string ReferenceProduct { get; set; }

        [JsonPropertyName("volumeReference")]
        public decimal ReferenceVolume { get; set; }

        [JsonPropertyName("produitArchive")]
        public string ArchiveProduct { get; set; }

        [JsonPropertyName("volumeArchive")]
        public decimal ArchiveVolume { get; set; }

        /// <summary>
        /// These keys are spelled "Mouvements", while WineTankInformations uses "Movements" for the
        /// same C# names. JSON written for one type therefore does not fill those properties on the
        /// other.
        /// </summary>
        [JsonPropertyName("produitTousMouvements")]
        public string ProductAllMovements { get; set; }

        [JsonPropertyName("volumeTousMouvements")]
        public decimal VolumeAllMovements { get; set; }

        [JsonPropertyName("produitMouvementsValides")]
        public string ProductValidMovements { get; set; }

        [JsonPropertyName("volumeMouvementsValides")]
        public decimal VolumeValidMovements { get; set; }

        [JsonPropertyName("active")]
        public bool Active { get; set; }

        /// <summary>
        /// Fictitious is read from "fictive", the same key that WineTankFilter.Fictive uses as a
        /// criterion.
        /// </summary>
        [JsonPropertyName("fictive")]
        public bool Fictitious { get; set; }

        [JsonPropertyName("agitation")]
        public bool Agitation { get; set; }

        [JsonPropertyName("chaud")]
        public bool Hot { get; set; }

        [JsonPropertyName("belonDepotage")]
        public string UnloadingBelonType { get; set; }

        [JsonPropertyName("futOuLotFut")]
        public bool Barrel { get; set; }

        [JsonPropertyName("anomalieChapta")]
        public bool ChaptalizationAnomaly { get; set; }

        /// <summary>
        /// FirstInput and LastInput are nullable, so null means no input date was given.
        /// </summary>
        [JsonPropertyName("dateHeurePremiereEntree")]
        public DateTime? FirstInput { get; set; }

        [JsonPropertyName("dateHeureDerniereEntree")]
        public DateTime? LastInput { get; set; }

        [JsonPropertyName("chaptalisee")]
        public bool Chaptalized { get; set; }

        [JsonPropertyName("levuree")]
        public bool Yeast { get; set; }

        [JsonPropertyName("ajoutMoutApresChapta")]
        public bool MustAfterChaptalization { get; set; }

        /// <summary>
        /// Uses the OpenCloseState type also found on WineTankInformations.OpenCloseStatus, but
        /// under the key "ouverteFermee" instead of "ouvertFerme".
        /// </summary>
        [JsonPropertyName("ouverteFermee")]
        public OpenCloseState OpenClose { get; set; }

        [JsonPropertyName("tampon")]
        public bool Buffer { get; set; }

        [JsonPropertyName("destinataire")]
        public string Recipient { get; set; }

        [JsonPropertyName("volumeDestinataire")]
        public decimal RecipientVolume { get; set; }

        [JsonPropertyName("anneeFabrication")]
        public string ManufactureYear { get; set; }

        [JsonPropertyName("codeFournisseur")]
        public string Vendor { get; set; }

        [JsonPropertyName("codeStatut")]
        public string Status { get; set; }

        [JsonPropertyName("numLot")]
        public string BatchNumber { get; set; }

        /// <summary>
        /// Height is a whole number here, while AbacusInfo heights are doubles and
        /// AdditionalInformations.CurrentHeight is a nullable int.
        /// </summary>
        [JsonPropertyName("hauteur")]
        public int Height { get; set; }

        [JsonPropertyName("paramNumerique1")]
        public double NumericParameter1 { get; set; }

        [JsonPropertyName("paramNumerique2")]
        public double NumericParameter2 { get; set; }

        [JsonPropertyName("paramTexte1")]
        public string TextParameter1 { get; set; }

        [JsonPropertyName("paramTexte2")]
        public string TextParameter2 { get; set; }

        [JsonPropertyName("paramTexte3")]
        public string TextParameter3 { get; set; }

        [JsonPropertyName("observations")]
        public string Observations { get; set; }

        [JsonPropertyName("observationDegustation1")]
        public string TastingObservation1 { get; set; }

        [JsonPropertyName("observationDegustation2")]
        public string TastingObservation2 { get; set; }

        [JsonPropertyName("transmettreAPI")]
        public bool SendToApi { get; set; }

        [JsonPropertyName("complemAzoteeEffectuee")]
        public bool NitrogenSupplementationDone { get; set; }

        [JsonPropertyName("visuAnomalies")]
        public bool ViewAnomalies { get; set; }

        [JsonPropertyName("codeBarre")]
        public string BarCode { get; set; }

        /// <summary>
        /// Null when "informationsAdditionnelles" is absent. When the block is present, its
        /// constructor gives Abacus an empty list unless the JSON supplies "abaque".
        /// </summary>
        [JsonPropertyName("informationsAdditionnelles")]
        public WineTankInfoAdditionnalInfos AdditionalInformations { get; set; }
    }
}
