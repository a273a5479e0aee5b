using System.Text.Json.Serialization;
using Id.Base.Info.Model;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// One rubric of the billing rules for a year, exchanged as JSON under French field names. The
/// JsonPropertyName values are the wire contract: C# properties can be renamed freely, but changing
/// a JSON name breaks the exchange. Numeric and bool fields fall back to 0 or false when absent
/// from the JSON, while the validity dates stay null.
/// </summary>
public class RubricInfo
{
	/// <summary>
	/// Gets or sets year the rubric belongs to.
	/// </summary>
	[JsonPropertyName("annee")]
	public string Year { get; set; }


	/// <summary>
	/// Gets or sets code in the rubrics table.
	/// </summary>
	[JsonPropertyName("code")]
	public string Code { get; set; }


	/// <summary>
	/// Gets or sets kind of the rubric.
	/// </summary>
	[JsonPropertyName("genre")]
	public string Kind { get; set; }


	/// <summary>
	/// Gets or sets label of the rubric.
	/// </summary>
	[JsonPropertyName("libelle")]
	public string Label { get; set; }


	/// <summary>
	/// Gets or sets reduced label of the rubric.
	/// </summary>
	[JsonPropertyName("libelleReduit")]
	public string ShortLabel { get; set; }


	/// <summary>
	/// Gets or sets edition label of the rubric.
	/// </summary>
	[JsonPropertyName("libelleEdition")]
	public string EditLabel { get; set; }


	/// <summary>
	/// Gets or sets category of the rubric.
	/// </summary>
	[JsonPropertyName("categorie")]
	public string Category { get; set; }


	/// <summary>
	/// Gets or sets invoice serie.
	/// </summary>
	[JsonPropertyName("serie")]
	public string BillingSet { get; set; }


	/// <summary>
	/// Gets or sets model the rubric uses.
	/// </summary>
	[JsonPropertyName("model")]
	public string BillingModel { get; set; }


	/// <summary>
	/// Gets or sets buy/sell type the rubric uses.
	/// </summary>
	[JsonPropertyName("typeAv")]
	public string BuySellType { get; set; }


	/// <summary>
	/// Gets or sets third type.
	/// </summary>
	[JsonPropertyName("typeTiersFac")]
	public string InvoiceThirdType { get; set; }


	/// <summary>
	/// Gets or sets origin product type.
	/// </summary>
	[JsonPropertyName("origineProduit")]
	public string ProductOrigin { get; set; }


	/// <summary>
	/// Gets or sets origin town type.
	/// </summary>
	[JsonPropertyName("origineCommune")]
	public string TownOrigin { get; set; }


	/// <summary>
	/// Gets or sets origin grape variety type.
	/// </summary>
	[JsonPropertyName("origineCepage")]
	public string GrapeVarietyOrigin { get; set; }


	/// <summary>
	/// Gets or sets origin prices surface type.
	/// </summary>
	[JsonPropertyName("origineParticulariteSurface")]
	public string SurfaceCustomDataOrigin { get; set; }


	/// <summary>
	/// Gets or sets filter on ranking.
	/// </summary>
	[JsonPropertyName("filtreClassement")]
	public string RankingFilter { get; set; }


	/// <summary>
	/// Gets or sets filter on main product.
	/// </summary>
	[JsonPropertyName("filtreProduit")]
	public string ProductFilter { get; set; }


	/// <summary>
	/// Gets or sets filter on town.
	/// </summary>
	[JsonPropertyName("filtreCommune")]
	public string TownFilter { get; set; }


	/// <summary>
	/// Gets or sets filter on grape variety.
	/// </summary>
	[JsonPropertyName("filtreCepage")]
	public string GrapeVarieryFilter { get; set; }


	/// <summary>
	/// Gets or sets filter on recipient type.
	/// </summary>
	[JsonPropertyName("filtreDestinataire")]
	public string RecipientFilter { get; set; }


	/// <summary>
	/// Gets or sets filter on article size.
	/// </summary>
	[JsonPropertyName("filtreArticle")]
	public string ArticleFilter { get; set; }


	/// <summary>
	/// Gets or sets filter on recipient group.
	/// </summary>
	[JsonPropertyName("filtreGrpLigneDestinataire")]
	public string RecipientGroupFilter { get; set; }


	/// <summary>
	/// Gets or sets decution code.
	/// </summary>
	[JsonPropertyName("retenue")]
	public string DeductionCode { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery is detailled by product.
	/// </summary>
	[JsonPropertyName("detailProduit")]
	public bool DetailByProduct { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery is detailled by town.
	/// </summary>
	[JsonPropertyName("detailCommune")]
	public bool DetailByTown { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery is detailled by grape variety.
	/// </summary>
	[JsonPropertyName("detailCepage")]
	public bool DetailByGrapeVariety { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery detail reports recipient.
	/// </summary>
	[JsonPropertyName("detailDestinataire")]
	public bool DetailByRecipient { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery detail reports article.
	/// </summary>
	[JsonPropertyName("detailArticle")]
	public bool DetailByArticle { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery detail reports ranking.
	/// </summary>
	[JsonPropertyName("detailClassement")]
	public bool DetailByRanking { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether delivery detail reports recipient group.
	/// </summary>
	[JsonPropertyName("detailGrpLigneDestinataire")]
	public bool DetailByRecipientGroup { get; set; }


	/// <summary>
	/// Gets or sets quantity type.
	/// </summary>
	[JsonPropertyName("typeQuantite")]
	public string Quantity { get; set; }


	/// <summary>
	/// Gets or sets fixed quantity.
	/// </summary>
	[JsonPropertyName("quantite")]
	public double FixedQuantity { get; set; }


	/// <summary>
	/// Gets or sets quantity unit.
	/// </summary>
	[JsonPropertyName("unite")]
	public string Unit { get; set; }


	/// <summary>
	/// Gets or sets computation mode.
	/// </summary>
	[JsonPropertyName("modeCalcul")]
	public string ComputationMode { get; set; }


	/// <summary>
	/// Gets or sets timeline code.
	/// </summary>
	[JsonPropertyName("echeance")]
	public string Timeline { get; set; }


	/// <summary>
	/// Gets or sets price origin type.
	/// </summary>
	[JsonPropertyName("typeOriginePrix")]
	public string PriceOriginType { get; set; }


	/// <summary>
	/// Gets or sets fixed price.
	/// </summary>
	[JsonPropertyName("prix")]
	public double FixedPrice { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether original price is used.
	/// </summary>
	[JsonPropertyName("utiliserPrixOrigine")]
	public bool UseOriginalPrice { get; set; }


	/// <summary>
	/// Gets or sets price grid.
	/// </summary>
	[JsonPropertyName("grillePrix")]
	public string PriceGrid { get; set; }


	/// <summary>
	/// Gets or sets unit price annex.
	/// </summary>
	[JsonPropertyName("annexePu")]
	public string UnitPriceAnnex { get; set; }


	/// <summary>
	/// Gets or sets VAT code, serialized as "codeTva".
	/// </summary>
	[JsonPropertyName("codeTva")]
	public string VatCode { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether VAT always applies, serialized as "toujoursTva"; the
	/// property keeps the name AlwaysVar.
	/// </summary>
	[JsonPropertyName("toujoursTva")]
	public bool AlwaysVar { get; set; }


	/// <summary>
	/// Gets or sets computation type.
	/// </summary>
	[JsonPropertyName("typeCalcul")]
	public string ComputationType { get; set; }


	/// <summary>
	/// Gets or sets operation nature.
	/// </summary>
	[JsonPropertyName("natureOperation")]
	public OperationNatureKind OperationNature { get; set; }


	/// <summary>
	/// Gets or sets rubric validity start date.
	/// </summary>
	[JsonPropertyName("debutValidite")]
	public DateOnly? StartDate { get; set; }


	/// <summary>
	/// Gets or sets rubric validity end date.
	/// </summary>
	[JsonPropertyName("finValidite")]
	public DateOnly? EndDate { get; set; }


	/// <summary>
	/// Gets or sets WD code.
	/// </summary>
	[JsonPropertyName("wdCode")]
	public string WdCode { get; set; }


	/// <summary>
	/// Gets or sets first custom data.
	/// </summary>
	[JsonPropertyName("particularite1")]
	public string CustomData1 { get; set; }


	/// <summary>
	/// Gets or sets second custom data.
	/// </summary>
	[JsonPropertyName("particularite2")]
	public string CustomData2 { get; set; }


	/// <summary>
	/// Gets or sets third custom data.
	/// </summary>
	[JsonPropertyName("particularite3")]
	public string CustomData3 { get; set; }


	/// <summary>
	/// Gets or sets fourth custom data.
	/// </summary>
	[JsonPropertyName("particularite4")]
	public string CustomData4 { get; set; }


	/// <summary>
	/// Gets or sets fifth custom data.
	/// </summary>
	[JsonPropertyName("particularite5")]
	public string CustomData5 { get; set; }


	/// <summary>
	/// Gets or sets header mention.
	/// </summary>
	[JsonPropertyName("mentionEntete")]
	public string HeaderMention { get; set; }


	/// <summary>
	/// Gets or sets footer mentions.
	/// </summary>
	[JsonPropertyName("mentionPied")]
	public string FooterMention { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether year is displayed.
	/// </summary>
	[JsonPropertyName("editerDetailAnnee")]
	public bool EditYearDetail { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether the rubric is a delivery rubric.
	/// </summary>
	[JsonPropertyName("rubriqueApport")]
	public bool DeliveryRubric { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether additional invoice is displayed.
	/// </summary>
	[JsonPropertyName("editerSurAvenant")]
	public bool EditOnAmendment { get; set; }


	/// <summary>
	/// Gets or sets the displayed quantity, carried as a string code rather than a number, unlike
	/// FixedQuantity.
	/// </summary>
	[JsonPropertyName("qteEditee")]
	public string DisplayedQuantity { get; set; }


	/// <summary>
	/// Gets or sets accounting group HT.
	/// </summary>
	[JsonPropertyName("familleComptableHt")]
	public string DutyFreeAccountantFamily { get; set; }


	/// <summary>
	/// Gets or sets accounting group VAT.
	/// </summary>
	[JsonPropertyName("familleComptableTva")]
	public string VatAccountantFamily { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether DAP is handled.
	/// </summary>
	[JsonPropertyName("gererDap")]
	public bool DapHandling { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether data is active.
	/// </summary>
	[JsonPropertyName("actif")]
	public bool ActiveData { get; set; }


	/// <summary>
	/// Gets or sets edition order.
	/// </summary>
	[JsonPropertyName("ordre")]
	public long Order { get; set; }


	/// <summary>
	/// Gets or sets creation trace, kept as a plain string.
	/// </summary>
	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }


	/// <summary>
	/// Gets or sets modification trace, kept as a plain string.
	/// </summary>
	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }
}
