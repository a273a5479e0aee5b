/*
 * Describes one work center as a flat set of auto-properties that System.Text.Json reads and
 * writes under the French keys given by each JsonPropertyName. Scalar fields carry identity, role
 * flags (weighing, pressing, deposit, storage, external), five free-text slots, geolocation, an
 * active flag and a sort order. Each settings area lives in its own nested object: weighing,
 * docks, batches, marcs, customs, winery, deliveries, stock and harvest follow-up. No member has
 * logic or an initializer, so a key missing from the JSON leaves strings and nested objects null
 * and bools or numbers at false or zero. Callers must check a nested object before reading into
 * it.
 */
using CalreRex.Info.Model.Base;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities
{
    /// <summary>
    /// Centre de travail
    /// </summary>
    #region JsonTags

    #endregion
    public class CenterInfo
    {
        #region Propriétés

        #region Identité

        #region Nom court
        /// <summary>
        /// Nom court
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("code")]
        #endregion
        public string Code
        { get; set; }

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

        #region NomComplementaire
        /// <summary>
        /// Nom complémentaire
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("nomComplementaire")]
        #endregion
        public string AdditionalName
        { get; set; }

        #region NomReduit
        /// <summary>
        /// Nom réduit
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("nomReduit")]
        #endregion
        public string ShortName
        { get; set; }

        #region Societe
        /// <summary>
        /// Nom de l'entreprise
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("societe")]
        #endregion
        public string Compangy
        { get; set; }

        #region CentrePesee
        /// <summary>
        /// Centre pesée
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("centrePesee")]
        #endregion
        public bool WeighingCenter
        { get; set; }

        #region CentrePressurage
        /// <summary>
        /// Centre pressurage
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("centrePressurage")]
        #endregion
        public bool PressingCenter
        { get; set; }

        #region CentreDepot
        /// <summary>
        /// Centre dépot
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("centreDepot")]
        #endregion
        public bool DepositCenter
        { get; set; }

        #region CentreStockage
        /// <summary>
        /// Centre stockage
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("centreStockage")]
        #endregion
        public bool StorageCenter
        { get; set; }

        #region CentreExterne
        /// <summary>
        /// Centre externe
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("externe")]
        #endregion
        public bool ExternalCenter
        { get; set; }

        #region AvecPhoto
        /// <summary>
        /// Avec photos
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("avecPhoto")]
        #endregion
        public bool WithPhotos
        { get; set; }

        #region NomFichierPhoto
        /// <summary>
        /// Nom de la photo
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("nomPhoto")]
        #endregion
        public string PhotoFile
        { get; set; }

        #region DetailsContact
        /// <summary>
        /// Détail des informations de contact
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("coordonnees")]
        #endregion
        public ContactInformations ContactDetails
        { get; set; }

        #region Identifications
        /// <summary>
        /// Eléments d'identification
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("identifications")]
        #endregion
        public IdentificationInformations Identifications
        { get; set; }

        #region InformationsPesees
        /// <summary>
        /// Informations des pesées
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("pesee")]
        #endregion
        public WeighingInformations WeighingInformations
        { get; set; }

        #region InformationsQuai
        /// <summary>
        /// Informations des quais
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("quai")]
        #endregion
        public DockLines DockHandling
        { get; set; }

        #region InformationsLots
        /// <summary>
        /// Informations des lots
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("lots")]
        #endregion
        public BatchInformations Batches
        { get; set; }

        #region InformationsMarcs
        /// <summary>
        /// Informations des marcs & Rebêches
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("marcs")]
        #endregion
        public MarcInformations Marcs
        { get; set; }

        #region Particularite1
        /// <summary>
        /// Données libres 1
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particularite1")]
        #endregion
        public string CustomData1
        { get; set; }

        #region Particularite2
        /// <summary>
        /// Données libres 2
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particularite2")]
        #endregion
        public string CustomData2
        { get; set; }

        #region Particularite3
        /// <summary>
        /// Données libres 3
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particularite3")]
        #endregion
        public string CustomData3
        { get; set; }

        #region Particularite4
        /// <summary>
        /// Données libres 4
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particularite4")]
        #endregion
        public string CustomData4
        { get; set; }

        #region Particularite5
        /// <summary>
        /// Données libres 5
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("particularite5")]
        #endregion
        public string CustomData5
        { get; set; }

        #region InformationsDouanes
        /// <summary>
        /// Informations des douanes
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("douanes")]
        #endregion
        public CustomsContact Customs
        { get; set; }

        #region TiersAssocie
        /// <summary>
        /// Tiers associé
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("tiersAssocie")]
        #endregion
        public string LinkedThird
        { get; set; }

        #region InformationsCuverie
        /// <summary>
        /// Informations des cuveries
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("cuverie")]
        #endregion
        public WineryInterface WineryInterface
        { get; set; }

        #region InformationsApports
        /// <summary>
        /// Informations des apports
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("apports")]
        #endregion
        public DeliveriesParameters Deliveries
        { get; set; }

        #region InformationsStock
        /// <summary>
        /// Informations du stock
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("stock")]
        #endregion
        public StockInformations Stock
        { get; set; }

        #region InformationsTrgCueillette
        /// <summary>
        /// Informations du suivi cueillette
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("suiviCueillette")]
        #endregion
        public HarvestFollowUpSettings HarvestFollowUp
        { get; set; }

        #region Latitude
        /// <summary>
        /// Latitude
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("latitude")]
        #endregion
        public double Latitude
        { get; set; }

        #region Longitude
        /// <summary>
        /// Longitude
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("longitude")]
        #endregion
        public double Longitude
        { get; set; }

        #region Actif
        /// <summary>
        /// Actif
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("actif")]
        #endregion
        public bool ActiveData
        { get; set; }

        #region Ordre
        /// <summary>
        /// Ordre
        /// </summary>
        #endregion
        #region JsonTags
        [JsonPropertyName("ordre")]
        #endregion
        public long Order
        { get; set; }

        #region TraceCreation
        #endregion
        #region JsonTags
        /// <summary>
        /// The empty TraceCreation region above only labels this property. The JSON key is
        /// traceCreation while the C# name is CreationTrace, and only the attribute string matters
        /// on the wire. Renaming the property is harmless, but editing the key breaks any payload
        /// that still uses the old one, since System.Text.Json matches keys case-sensitively unless
        /// the serializer options say otherwise. The value is an opaque string: nothing in this
        /// class fills or parses it, and a JSON number or object under this key makes
        /// deserialization throw rather than convert.
        /// </summary>
        [JsonPropertyName("traceCreation")]
        #endregion
        public string CreationTrace
        { get; set; }

        #region TraceModification
        #region JsonTags
        /// <summary>
        /// Unlike the other properties, this one sits inside its own TraceModification region. The
        /// #endregion right after ModificationTrace closes that region, and the next two close
        /// Identité and Propriétés, so a property added below must keep that nesting balanced or
        /// the file no longer builds. It is serialized under traceModification with the same rules
        /// as CreationTrace: it is null when the key is absent or null, and nothing here ties it to
        /// the creation trace.
        /// </summary>
        [JsonPropertyName("traceModification")]
        #endregion
        public string ModificationTrace
        { get; set; }
        #endregion

        #endregion
        #endregion
    }
}
