using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Articles
{
	/// <summary>
	/// Article contract; the fifteen custom data fields match the MaxCount of 15 declared for
	/// articles in CustomDataCollections, and Stock and ShareCapital are nested objects that may be
	/// absent from the JSON and then stay null. Order is a long here, while several other Info
	/// classes use uint, so values must fit both when copied between them. Unlike most Tabfic Info
	/// classes, the creation and modification traces carry no JsonReadOnly marker and are therefore
	/// deserialized from input like any other field.
	/// </summary>
	public class ArticleInfo
 	{
		
		/// <summary>
		/// Object code. Should be unique.
		/// </summary>
		[JsonPropertyName("code")]
		public string Code {get; set; }
		
		
		/// <summary>
		/// Object label
		/// </summary>
		[JsonPropertyName("libelle")]
		public string Label {get; set; }

        /// <summary>
        /// Object short label
        /// </summary>
        [JsonPropertyName("libelleReduit")]
        public string ShortLabel {get; set; }

        /// <summary>
        /// Object edition's label
        /// </summary>
        [JsonPropertyName("libelleEdition")]
        public string EditingLabel {get; set; }


        /// <summary>
        /// Object's stage
        /// </summary>
        [JsonPropertyName("stade")]
        public string Stage {get; set; }


        /// <summary>
        /// Object's unit
        /// </summary>
        [JsonPropertyName("unite")]
        public string Unit {get; set; }

        /// <summary>
        /// Object's family
        /// </summary>
        [JsonPropertyName("famille")]
        public string Family {get; set; }

        /// <summary>
        /// Is the article an article for the Carnet Pressoir ?
        /// </summary>
        [JsonPropertyName("articleCarnetPressoir")]
        public bool IsPressBookArticle {get; set; }

        /// <summary>
        /// 1st custom data
        /// </summary>
        [JsonPropertyName("particularite1")]
        public string CustomData01 {get; set; }

        /// <summary>
        /// 2nd custom data
        /// </summary>
        [JsonPropertyName("particularite2")]
        public string CustomData02 {get; set; }

        /// <summary>
        /// 3rd custom data
        /// </summary>
        [JsonPropertyName("particularite3")]
        public string CustomData03 {get; set; }

        /// <summary>
        /// 4th custom data
        /// </summary>
        [JsonPropertyName("particularite4")]
        public string CustomData04 {get; set; }

        /// <summary>
        /// 5th custom data
        /// </summary>
        [JsonPropertyName("particularite5")]
        public string CustomData05 {get; set; }

        /// <summary>
        /// 6th custom data
        /// </summary>
        [JsonPropertyName("particularite6")]
        public string CustomData06 {get; set; }

        /// <summary>
        /// 7th custom data
        /// </summary>
        [JsonPropertyName("particularite7")]
        public string CustomData07 {get; set; }

        /// <summary>
        /// 8th custom data
        /// </summary>
        [JsonPropertyName("particularite8")]
        public string CustomData08 {get; set; }

        /// <summary>
        /// 9th custom data
        /// </summary>
        [JsonPropertyName("particularite9")]
        public string CustomData09 {get; set; }

        /// <summary>
        /// 10th custom data
        /// </summary>
        [JsonPropertyName("particularite10")]
        public string CustomData10 {get; set; }

        /// <summary>
        /// 11th custom data
        /// </summary>
        [JsonPropertyName("particularite11")]
        public string CustomData11 {get; set; }

        /// <summary>
        /// 12th custom data
        /// </summary>
        [JsonPropertyName("particularite12")]
        public string CustomData12 {get; set; }

        /// <summary>
        /// 13th custom data
        /// </summary>
        [JsonPropertyName("particularite13")]
        public string CustomData13 {get; set; }

        /// <summary>
        /// 14th custom data
        /// </summary>
        [JsonPropertyName("particularite14")]
        public string CustomData14 {get; set; }

        /// <summary>
        /// 15th custom data
        /// </summary>
        [JsonPropertyName("particularite15")]
        public string CustomData15 {get; set; }

        /// <summary>
        /// Params of the storage
        /// </summary>
        [JsonPropertyName("stock")]
        public StockData Stock {get; set; }

        /// <summary>
        /// Params of the share capital
        /// </summary>
        [JsonPropertyName("capital")]
        public ShareCapitalData ShareCapital {get; set; }

        /// <summary>
		/// Is object active?
		/// </summary>
		[JsonPropertyName("actif")]
        public bool ActiveData { get; set; }
		
		
		/// <summary>
		/// Object order
		/// </summary>
		[JsonPropertyName("ordre")]
		public long Order {get; set; }
		

		/// <summary>
		/// Trace for creation of the element in database
		/// </summary>
		[JsonPropertyName("traceCreation")]
		public string CreationTrace {get; set; }
		
		
		/// <summary>
		/// Trace for the last modification of the element in database
		/// </summary>
		[JsonPropertyName("traceModification")]
		public string ModificationTrace {get; set; }

        #region Sub classes

        /// <summary>
        /// Storage settings for an article, serialized under "stock"; all codes refer to other
        /// reference tables by code string. The stage appears both here and on the article itself
        /// under the same JSON name "stade", in separate objects. Gross and net weights are doubles
        /// with no unit or ordering enforced by this type.
        /// </summary>
        public class StockData
        {
            /// <summary>
            /// Code for the appellation category
            /// </summary>
            [JsonPropertyName("categorieAppellation")]
            public string AppellationCategory {get; set; }

            /// <summary>
            /// Code for the tirage group
            /// </summary>
            [JsonPropertyName("groupeTirage")]
            public string TirageGroup {get; set; }

            /// <summary>
            /// Code for the default location
            /// </summary>
            [JsonPropertyName("emplacementDefaut")]
            public string DefaultLocation {get; set; }

            /// <summary>
            /// Code for the default physical batch
            /// </summary>
            [JsonPropertyName("lotPhysiqueDefaut")]
            public string DefaultPhysicalBatch {get; set; }

            /// <summary>
            /// Code for the default physical year
            /// </summary>
            [JsonPropertyName("anneePhysiqueDefaut")]
            public string DefaultPhysicalYear {get; set; }

            /// <summary>
            /// Code for the default duty law batch
            /// </summary>
            [JsonPropertyName("lotDroitDefaut")]
            public string DefaultDutyBatch {get; set; }

            /// <summary>
            /// Code for the default duty year
            /// </summary>
            [JsonPropertyName("anneeDroitDefaut")]
            public string DefaultDutyYear {get; set; }

            /// <summary>
            /// Code for the default product
            /// </summary>
            [JsonPropertyName("produitDefaut")]
            public string DefaultProduct { get; set; }

            /// <summary>
            /// Code for the default ranking
            /// </summary>
            [JsonPropertyName("classementDefaut")]
            public string DefaultRanking { get; set; }

            /// <summary>
            /// Code for the stage
            /// </summary>
            [JsonPropertyName("stade")]
            public string Stage {get; set; }

            /// <summary>
            /// Is the article billable ?
            /// </summary>
            [JsonPropertyName("facturable")]
            public bool Billable {get; set; }


            /// <summary>
            /// Gross weight for the article
            /// </summary>
            [JsonPropertyName("poidsBrut")]
            public double GrossWeight {get; set; }

            /// <summary>
            /// Net weight for the article
            /// </summary>
            [JsonPropertyName("poidsNet")]
            public double NetWeight {get; set; }
        }

        /// <summary>
        /// Share capital settings under "capital"; only a management flag, serialized as "gerer".
        /// </summary>
        public class ShareCapitalData
        {
            /// <summary>
            /// Is the article used in capital ?
            /// </summary>
            [JsonPropertyName("gerer")]
            public bool UsedInCapital {get; set; }
        }

        #endregion Sub classes
    }
}
