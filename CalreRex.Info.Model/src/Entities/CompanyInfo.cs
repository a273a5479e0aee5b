/*
 * Holds one company's settings for JSON with System.Text.Json. Identity, address and registration
 * numbers are flat properties. The grouped options (mentions, invoice printing and layout, order
 * grouping, discounts, winery links, harvest declaration and Dap) are nested classes, and each
 * maps to a nested JSON object. Each property binds only to the key in its JsonPropertyName
 * attribute, so the French payload keys and the English C# names can differ freely. There is no
 * logic or validation. A key missing from the payload leaves its property at the type default:
 * null for strings and nested objects, false for bools and 0 for numbers.
 */
namespace CalreRex.Info.Model.Entities;

using System.Text.Json.Serialization;

public class CompanyInfo
{
	[JsonPropertyName("code")] public string Code { get; set; }

	[JsonPropertyName("libelle")] public string Label { get; set; }

	[JsonPropertyName("libelleReduit")]
	public string ShortLabel { get; set; }

	[JsonPropertyName("nom")] public string Name { get; set; }

	[JsonPropertyName("nomComplementaire")]
	public string AdditionalName { get; set; }

	[JsonPropertyName("nomReduit")] public string ShortName { get; set; }

	/// <summary>
	/// WithPhoto and PhotoFile are read independently, so PhotoFile can hold a name while WithPhoto
	/// is false.
	/// </summary>
	[JsonPropertyName("avecPhoto")] public bool WithPhoto { get; set; }

	[JsonPropertyName("photo")] public string PhotoFile { get; set; }

	/// <summary>
	/// ManagingCompany and BillingCompany are separate flags, so one company can be both, either or
	/// neither.
	/// </summary>
	[JsonPropertyName("gestion")]
	public bool ManagingCompany { get; set; }

	[JsonPropertyName("facturation")]
	public bool BillingCompany { get; set; }

	[JsonPropertyName("adresse1")] public string Address1 { get; set; }

	[JsonPropertyName("adresse2")] public string Address2 { get; set; }

	[JsonPropertyName("adresse3")] public string Address3 { get; set; }

	/// <summary>
	/// PostalCode and Insee are strings, so a value such as 01000 keeps its leading zero, which a
	/// numeric type would drop.
	/// </summary>
	[JsonPropertyName("codePostal")] public string PostalCode { get; set; }

	[JsonPropertyName("numeroInsee")] public string Insee { get; set; }

	[JsonPropertyName("ville")] public string Town { get; set; }

	/// <summary>
	/// CountryCode binds to "pays", the same key that ContactInformations maps to a property named
	/// Country.
	/// </summary>
	[JsonPropertyName("pays")] public string CountryCode { get; set; }

	[JsonPropertyName("telephone1")] public string Phone1 { get; set; }

	[JsonPropertyName("telephone2")] public string Phone2 { get; set; }

	[JsonPropertyName("portable")] public string CellPhone { get; set; }

	[JsonPropertyName("fax")] public string Fax { get; set; }

	[JsonPropertyName("email")] public string Email { get; set; }

	/// <summary>
	/// DeclarativeTown binds to "commune" and is separate from Town ("ville"), so the two may hold
	/// different values.
	/// </summary>
	[JsonPropertyName("commune")]
	public string DeclarativeTown { get; set; }

	[JsonPropertyName("numeroCivc")]
	public string CivcNumber { get; set; }

	[JsonPropertyName("numeroAgrement")]
	public string AgreementNumber { get; set; }

	/// <summary>
	/// The registration numbers from "siren" through "accises" are all strings taken as written,
	/// with no format check.
	/// </summary>
	[JsonPropertyName("siren")] public string SirenNumber { get; set; }

	[JsonPropertyName("siret")] public string SiretNumber { get; set; }

	[JsonPropertyName("evv")] public string EvvNumber { get; set; }

	[JsonPropertyName("ape")] public string ApeCode { get; set; }

	[JsonPropertyName("numeroTva")] public string VatNumber { get; set; }

	[JsonPropertyName("serviceImpots")]
	public string TaxesServiceThird { get; set; }

	[JsonPropertyName("accises")] public string ExcisesNumber { get; set; }

	[JsonPropertyName("codeSolrinex")] public string SolrinexCode { get; set; }

	/// <summary>
	/// The five "particularite" keys map one to one onto CustomData1 to CustomData5, and nothing
	/// here interprets their content.
	/// </summary>
	[JsonPropertyName("particularite1")] public string CustomData1 { get; set; }

	[JsonPropertyName("particularite2")] public string CustomData2 { get; set; }

	[JsonPropertyName("particularite3")] public string CustomData3 { get; set; }

	[JsonPropertyName("particularite4")] public string CustomData4 { get; set; }

	[JsonPropertyName("particularite5")] public string CustomData5 { get; set; }

	/// <summary>
	/// Mentions, InvoiceEdition, InvoiceEditionAppearance, CommandGrouping, Discounts, WineryLinks,
	/// HarvestDeclaration and Dap stay null when their key is absent or null. A caller reading, for
	/// example, Mentions.Footer must check Mentions first.
	/// </summary>
	[JsonPropertyName("mentions")]
	public MentionsSettings Mentions { get; set; }

	[JsonPropertyName("mandatFacturation")]
	public string BillingMandate { get; set; }

	[JsonPropertyName("parametresEditionFacture")]
	public InvoiceEditionSettings InvoiceEdition { get; set; }

	/// <summary>
	/// The property name differs from both its key "apparenceFacture" and its type name, and
	/// serialization uses only the key.
	/// </summary>
	[JsonPropertyName("apparenceFacture")]
	public InvoiceAppearanceSettings InvoiceEditionAppearance { get; set; }

	[JsonPropertyName("controlerRibAcheteur")]
	public bool ControlBuyerRib { get; set; }

	[JsonPropertyName("gererVisas")] public bool HandleVisas { get; set; }

	[JsonPropertyName("acheteurDefaut")]
	public string DefaultBuyer { get; set; }

	[JsonPropertyName("pressoirDefaut")]
	public string DefaultPress { get; set; }

	[JsonPropertyName("contratsAvecDestinataireAv")]
	public bool ContractsWithSellBuyBuyer { get; set; }

	[JsonPropertyName("tiersFacturant")]
	public string ThirdPartyBilling { get; set; }

	[JsonPropertyName("groupageCommandes")]
	public CommandGroupingSettings CommandGrouping { get; set; }

	[JsonPropertyName("escomptes")]
	public DiscountSettings Discounts { get; set; }

	[JsonPropertyName("cuverie")]
	public WineryLinksSettings WineryLinks { get; set; }

	[JsonPropertyName("declarationRecolte")]
	public HarvestDeclarationSettings HarvestDeclaration { get; set; }

	[JsonPropertyName("dap")] public DapSettings Dap { get; set; }

	[JsonPropertyName("actif")] public bool ActiveData { get; set; }

	/// <summary>
	/// Order is a long here, while ContactInfo and DockLineInfo use uint for the same "ordre" key.
	/// A value of -1 is therefore accepted here but fails deserialization on those classes.
	/// </summary>
	[JsonPropertyName("ordre")] public long Order { get; set; }

	/// <summary>
	/// The two trace strings carry no JsonReadOnly marker here, unlike the same keys on
	/// ContactInfo.
	/// </summary>
	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }

	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }

	/// <summary>
	/// Nothing makes the three detail flags depend on ManageDap, so they deserialize as given even
	/// when ManageDap is false.
	/// </summary>
	public class DapSettings
	{
		[JsonPropertyName("gererDap")]
		public bool ManageDap { get; set; }

		[JsonPropertyName("detailCommuneCepage")]
		public bool TownGrapeDetail { get; set; }

		[JsonPropertyName("detailProduit")]
		public bool ProductDetail { get; set; }

		[JsonPropertyName("detailDestinataire")]
		public bool RecipientDetail { get; set; }
	}

	public class HarvestDeclarationSettings
	{
		[JsonPropertyName("gererRepi")]
		public bool ManageRepi { get; set; }
	}

	public class WineryLinksSettings
	{
		[JsonPropertyName("formatPrevisions")]
		public string ForecastFormat { get; set; }
	}

	public class DiscountSettings
	{
		/// <summary>
		/// AnnualDaysCount is an int, so System.Text.Json throws a JsonException for a JSON value
		/// such as 1.5 or one beyond the int range, rather than rounding it.
		/// </summary>
		[JsonPropertyName("nbJoursAnnuels")]
		public int AnnualDaysCount { get; set; }

		[JsonPropertyName("tvaDefaut")] public string DefaultVat { get; set; }
	}

	public class MentionsSettings
	{
		[JsonPropertyName("mentionEntete")]
		public string Header { get; set; }

		[JsonPropertyName("mentionPied")]
		public string Footer { get; set; }

		[JsonPropertyName("mentionAchatSuspension")]
		public string BuyVatSuspension { get; set; }

		[JsonPropertyName("mentionVenteSuspension")]
		public string SellVatSuspension { get; set; }

		/// <summary>
		/// Harvester, Press, Broker and Recipient are free texts keyed "mentionLivreur" and so on,
		/// not links to entities.
		/// </summary>
		[JsonPropertyName("mentionLivreur")]
		public string Harvester { get; set; }

		[JsonPropertyName("mentionPressoir")]
		public string Press { get; set; }

		[JsonPropertyName("mentionCourtier")]
		public string Broker { get; set; }

		[JsonPropertyName("mentionDestinataire")]
		public string Recipient { get; set; }
	}

	public class CommandGroupingSettings
	{
		/// <summary>
		/// Mode uses the key "groupageCommandes", the same key as the CompanyInfo property that
		/// holds this object, so the payload nests it twice, as
		/// {"groupageCommandes":{"groupageCommandes":"...","libelleAchat1":"..."}}.
		/// </summary>
		[JsonPropertyName("groupageCommandes")]
		public string Mode { get; set; }

		[JsonPropertyName("libelleAchat1")]
		public string BuyLabel1 { get; set; }

		[JsonPropertyName("libelleAchat2")]
		public string BuyLabel2 { get; set; }

		[JsonPropertyName("libelleVente1")]
		public string SellLabel1 { get; set; }

		[JsonPropertyName("libelleVente2")]
		public string SellLabel2 { get; set; }
	}

	public class InvoiceEditionSettings
	{
		[JsonPropertyName("editerRibSociete")]
		public bool EditCompanyAccount { get; set; }

		[JsonPropertyName("editerRibUnique")]
		public bool EditSoleAccount { get; set; }

		[JsonPropertyName("editerModalites")]
		public bool EditPaymentTerms { get; set; }

		[JsonPropertyName("editerTitreCotisations")]
		public bool EditContributionTitles { get; set; }

		[JsonPropertyName("editerIban")]
		public bool EditIban { get; set; }

		/// <summary>
		/// The two copy counts are shorts, so values from -32768 to 32767 deserialize and larger
		/// ones throw. Nothing here rejects 0 or negative counts.
		/// </summary>
		[JsonPropertyName("nbExemplaireFacture")]
		public short InvoicesCopiesCount { get; set; }

		[JsonPropertyName("nbExemplaireRecap")]
		public short SummaryCopiesCount { get; set; }

		[JsonPropertyName("editerOrigineAvoir")]
		public bool EditCreditNoteOrigin { get; set; }
	}

	/// <summary>
	/// Font sizes and the decimal count are shorts, the line height and six column widths are
	/// doubles, and nothing here enforces a range, so a width of 0 passes through unchanged.
	/// </summary>
	public class InvoiceAppearanceSettings
	{
		[JsonPropertyName("nomPolice")] public string Police { get; set; }

		[JsonPropertyName("taillePolice")]
		public short PoliceSize { get; set; }

		[JsonPropertyName("hauteurLigne")]
		public double LineHeight { get; set; }

		[JsonPropertyName("nomPoliceObjet")]
		public string ObjectPolice { get; set; }

		[JsonPropertyName("taillePoliceObjet")]
		public short ObjectPoliceSize { get; set; }

		[JsonPropertyName("nbDecimalesPu")]
		public short UnitPriceDecimalPlacesCount { get; set; }

		[JsonPropertyName("largeurColonneQuantite")]
		public double QuantityColumnWidth { get; set; }

		[JsonPropertyName("largeurColonneUnite")]
		public double UnitColumnWidth { get; set; }

		[JsonPropertyName("largeurColonneLibelle")]
		public double LabelColumnWidth { get; set; }

		[JsonPropertyName("largeurColonnePu")]
		public double PriceColumnWidth { get; set; }

		[JsonPropertyName("largeurColonneMontant")]
		public double AmountColumnWidth { get; set; }

		[JsonPropertyName("largeurColonneTva")]
		public double VatColumnWidth { get; set; }

		[JsonPropertyName("texteReferenceContrats")]
		public string ContractsReferenceText { get; set; }

		[JsonPropertyName("texteTiersMentionAchat")]
		public string BuyThirdText { get; set; }

		[JsonPropertyName("texteTiersMentionVente")]
		public string SellThirdText { get; set; }

		[JsonPropertyName("texteTotalMentionAchat")]
		public string BuyTotalText { get; set; }

		[JsonPropertyName("texteTotalMentionVente")]
		public string SellTotalText { get; set; }
	}
}
