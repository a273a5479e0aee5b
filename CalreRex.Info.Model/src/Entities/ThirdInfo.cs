/*
 * Full record of a third party that may act as harvester, press, broker or recipient, exchanged in
 * JSON whose French keys System.Text.Json maps onto English properties through JsonPropertyName.
 * The top level holds identity, address, dates, ten free custom fields, order and coordinates.
 * Role, payment, accounting, stock and share capital settings hang off classes nested inside
 * ThirdInfo. Each role appears in three parallel places: as a role object under its role key, as
 * payment settings under facturation and as accounting settings under comptabilite. No property
 * has an initializer, so every nested object or list is null when its key is absent.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Entities;

public class ThirdInfo
{
	#region Data

	/// <summary>
	/// The JSON key comes only from the attribute, so a C# property can be renamed freely. Changing
	/// an attribute string, however, stops existing payloads from binding to that property.
	/// </summary>
	[JsonPropertyName("code")]
	public string Code { get; set; }

	[JsonPropertyName("civilite")]
	public string Title { get; set; }

	[JsonPropertyName("nom")]
	public string Name { get; set; }

	[JsonPropertyName("nomReduit")]
	public string ShortName { get; set; }

	[JsonPropertyName("nomComplementaire")]
	public string ComplementaryName { get; set; }

	[JsonPropertyName("nomJeuneFille")]
	public string MaidenName { get; set; }

	/// <summary>
	/// Each of the four role properties is typed with its own concrete subclass of
	/// AbstractThirdRole, which lets the serializer instantiate it. Each one therefore carries
	/// roleActif and alerte next to its specific keys.
	/// </summary>
	[JsonPropertyName("roleLivreur")]
	public HarvesterRole Harvester { get; set; }

	[JsonPropertyName("rolePressoir")]
	public PressRole Press { get; set; }

	[JsonPropertyName("roleCourtier")]
	public BrokerRole Broker { get; set; }

	[JsonPropertyName("roleDestinataire")]
	public RecipientRole Recipient { get; set; }
	
	/// <summary>
	/// Value-type flags such as this one read false when the key is missing, so absence and an
	/// explicit false look the same.
	/// </summary>
	[JsonPropertyName("actif")]
	public bool ActiveData { get; set; }

	[JsonPropertyName("avecPhoto")]
	public bool WithPhoto { get; set; }

	[JsonPropertyName("nomPhono")]
	public string PhotoFile { get; set; }

	[JsonPropertyName("adresse")]
	public AddressInfo Address { get; set; }

	[JsonPropertyName("email")]
	public string Email { get; set; }
	
	[JsonPropertyName("identifiants")]
	public ThirdIdentifiers Identifiers { get; set; }

	[JsonPropertyName("serviceImpots")]
	public string TaxService { get; set; }

	/// <summary>
	/// The three dates are nullable DateOnly, so a missing or null key gives null rather than a
	/// default date. Nothing here checks that entry comes before release.
	/// </summary>
	[JsonPropertyName("dateEntree")]
	public DateOnly? DateOfEntry { get; set; }
	
	[JsonPropertyName("dateSortie")]
	public DateOnly? ReleaseDate { get; set; }
	
	[JsonPropertyName("dateNaissance")]
	public DateOnly? BirthDate { get; set; }
	
	/// <summary>
	/// The ten custom fields map particularite1 to particularite10 onto CustomData01 to
	/// CustomData10. The JSON keys have no leading zero, while the property names do.
	/// </summary>
	[JsonPropertyName("particularite1")]
	public string CustomData01 { get; set; }
	
	[JsonPropertyName("particularite2")]
	public string CustomData02 { get; set; }
	
	[JsonPropertyName("particularite3")]
	public string CustomData03 { get; set; }
	
	[JsonPropertyName("particularite4")]
	public string CustomData04 { get; set; }
	
	[JsonPropertyName("particularite5")]
	public string CustomData05 { get; set; }
	
	[JsonPropertyName("particularite6")]
	public string CustomData06 { get; set; }
	
	[JsonPropertyName("particularite7")]
	public string CustomData07 { get; set; }
	
	[JsonPropertyName("particularite8")]
	public string CustomData08 { get; set; }
	
	[JsonPropertyName("particularite9")]
	public string CustomData09 { get; set; }
	
	[JsonPropertyName("particularite10")]
	public string CustomData10 { get; set; }
	
	/// <summary>
	/// Payment, Accounting, Stock and ShareCapital are nested objects under facturation,
	/// comptabilite, stocks and capitalSocial; each is null when its key is absent.
	/// </summary>
	[JsonPropertyName("facturation")]
	public PaymentSettings Payment { get; set; }
	
	[JsonPropertyName("comptabilite")]
	public AccountingSettings Accounting { get; set; }
	
	[JsonPropertyName("stocks")]
	public StockProperties Stock { get; set; }
	
	[JsonPropertyName("capitalSocial")]
	public ShareCapitalProperties ShareCapital { get; set; }
	
	/// <summary>
	/// Unsigned, so a negative ordre makes deserialization throw, and a missing key gives 0.
	/// </summary>
	[JsonPropertyName("ordre")]
	public uint Order { get; set; }
	
	/// <summary>
	/// Coordinates are decimal and keep the digits exactly as parsed. When both keys are missing,
	/// both values stay 0, which reads the same as the point 0,0.
	/// </summary>
	[JsonPropertyName("longitude")]
	public decimal Longitude { get; set; }
	
	[JsonPropertyName("latitude")]
	public decimal Latitude { get; set; }
	
	/// <summary>
	/// The four trace and synchronisation members carry JsonReadOnly from Id.Common.Serialization,
	/// which no other member here has, yet they still expose public setters.
	/// </summary>
	[JsonReadOnly]
	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }
	
	[JsonReadOnly]
	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }
	
	[JsonReadOnly]
	[JsonPropertyName("traceSynchronisation")]
	public string SyncingTrace { get; set; }
	
	/// <summary>
	/// Nullable DateTime, null when synchronisation is absent or null in the JSON.
	/// </summary>
	[JsonReadOnly]
	[JsonPropertyName("synchronisation")]
	public DateTime? Syncing { get; set; }
	
	#endregion Data


	#region Sub elements

	/// <summary>
	/// The extra addresses and contacts are lists that come back null, not empty, when their keys
	/// are missing.
	/// </summary>
	[JsonPropertyName("adresses")]
	public IList<AdditionalAddressInfo> Addresses { get; set; }
	
	[JsonPropertyName("contacts")]
	public IList<ContactInfo> Contacts { get; set; }

	#endregion Sub elements


	#region Sub collections

	/// <summary>
	/// Registration and external codes of the third party, each kept as a plain string under its
	/// own key.
	/// </summary>
	public class ThirdIdentifiers
	{
		[JsonPropertyName("siret")]
		public string Siret { get; set; }
		
		[JsonPropertyName("siren")]
		public string Siren { get; set; }
		
		[JsonPropertyName("ape")]
		public string ApeCode { get; set; }
		
		[JsonPropertyName("rcs")]
		public string RcsNumber { get; set; }
		
		[JsonPropertyName("evv")]
		public string EvvNumber { get; set; }
		
		[JsonPropertyName("accises")]
		public string ExciseNumber { get; set; }
		
		[JsonPropertyName("numeroRecoltant")]
		public string HarvesterNumber { get; set; }
		
		[JsonPropertyName("numeroAgrement")]
		public string AgreementNumber { get; set; }
		
		/// <summary>
		/// The key civc binds to CivcNumber here, while PressHarvestSettings binds the same key to
		/// CivcCode; only the key links either one to the payload.
		/// </summary>
		[JsonPropertyName("civc")]
		public string CivcNumber { get; set; }
		
		[JsonPropertyName("codeSolrinex")]
		public string SolrinexCode { get; set; }
		
		[JsonPropertyName("codeGfa")]
		public string GfaCode { get; set; }
		
		[JsonPropertyName("codeExterne")]
		public string ExternalCode { get; set; }
	}

	/// <summary>
	/// Abstract base of the four role classes. Because it is abstract, JSON is read into its
	/// concrete subclasses, each of which inherits these two flags under roleActif and alerte.
	/// </summary>
	public abstract class AbstractThirdRole
	{
		[JsonPropertyName("roleActif")]
		public bool ActiveRole { get; set; }
		
		[JsonPropertyName("alerte")]
		public bool WithAlert { get; set; }
	}

	/// <summary>
	/// Harvester role settings, including nested weighing bill settings under bonPesee and harvest
	/// declaration settings under declarationRecolte.
	/// </summary>
	public class HarvesterRole : AbstractThirdRole
	{
		[JsonPropertyName("typeLivreur")]
		public string HarvesterType { get; set; }
		
		[JsonPropertyName("famille")]
		public string Family { get; set; }
		
		[JsonPropertyName("gestionDateCueillette")]
		public bool HandleHarvestDate { get; set; }
		
		[JsonPropertyName("gestionEquipe")]
		public bool HandleHarvestTeams { get; set; }
		
		[JsonPropertyName("equipeDefaut")]
		public string DefaultHarvestTeam { get; set; }
		
		[JsonPropertyName("gestionCharroi")]
		public bool HandleCart { get; set; }
		
		/// <summary>
		/// Defaults such as press center, harvest team, crates and palette are stored as plain
		/// strings, not as references to other objects in this model.
		/// </summary>
		[JsonPropertyName("centreDefaut")]
		public string DefaultPressCenter { get; set; }
		
		[JsonPropertyName("communeDeclaration")]
		public string DeclarativeTown { get; set; }
		
		[JsonPropertyName("bonPesee")]
		public HarvestBillSettings HarvestBill { get; set; }
		
		[JsonPropertyName("gestionPaniers")]
		public bool HandleBaskets { get; set; }
		
		[JsonPropertyName("caisseDefaut")]
		public string DefaultCrates { get; set; }
		
		[JsonPropertyName("paletteDefaut")]
		public string DefaultPalette { get; set; }
		
		[JsonPropertyName("declarationRecolte")]
		public HarvestDeclarationSettings HarvestDeclaration { get; set; }
	}

	/// <summary>
	/// Print and mail settings for the weighing bill. The copy and ticket counts are int, so
	/// nothing in this class rejects zero or negative values.
	/// </summary>
	public class HarvestBillSettings
	{
		[JsonPropertyName("nbExemplaires")]
		public int NumberOfCopies { get; set; }
		
		[JsonPropertyName("nbExemplairesBailleur")]
		public int NumberOfCopiesLessor { get; set; }
		
		[JsonPropertyName("nbTickets")]
		public int NumberOfTickets { get; set; }
		
		[JsonPropertyName("editerQuotas")]
		public bool EditDailyQuotas { get; set; }
		
		[JsonPropertyName("envoiMail")]
		public bool SendMail { get; set; }
		
		[JsonPropertyName("envoiMailBailleur")]
		public bool SendMailLessor { get; set; }
		
		[JsonPropertyName("observations1")]
		public string Observations1 { get; set; }
		
		[JsonPropertyName("observations2")]
		public string Observations2 { get; set; }
	}

	/// <summary>
	/// The press role holds its settings under vendange. RecipientRole uses the same key for a
	/// different type, which works because each key is scoped to its containing object.
	/// </summary>
	public class PressRole : AbstractThirdRole
	{
		[JsonPropertyName("vendange")]
		public PressHarvestSettings PressSettings { get; set; }
	}

	public class PressHarvestSettings
	{
		[JsonPropertyName("agreeQualitatif")]
		public bool QualitativeApproved { get; set; }
		
		[JsonPropertyName("categorie")]
		public PressCategory Category { get; set; }
		
		[JsonPropertyName("type")]
		public PressType Type { get; set; }
		
		[JsonPropertyName("secteur")]
		public string Sector { get; set; }
		
		[JsonPropertyName("responsable")]
		public string Responsible { get; set; }
		
		[JsonPropertyName("communeDeclaration")]
		public string DeclarativeTown { get; set; }
		
		[JsonPropertyName("civc")]
		public string CivcCode { get; set; }
		
		[JsonPropertyName("evv")]
		public string EvvNumber { get; set; }
	}

	/// <summary>
	/// Adds nothing to AbstractThirdRole, so a broker role's JSON holds only roleActif and alerte.
	/// </summary>
	public class BrokerRole : AbstractThirdRole
	{
	}

	public class RecipientRole : AbstractThirdRole
	{
		[JsonPropertyName("vendange")]
		public RecipientHarvestSettings HarvestSettings { get; set; }
		
		[JsonPropertyName("declaratif")]
		public RecipientDeclarativeSettings DeclarativeSettings { get; set; }
		
		[JsonPropertyName("evv")]
		public string EvvNumber { get; set; }
		
		[JsonPropertyName("groupageDestinataire")]
		public string RecipientGrouping { get; set; }
	}

	/// <summary>
	/// Recipient harvest options: flags, two commitment values sharing the CommitmentType type
	/// (declarative and contractual), and unsigned ordering values for commitments and weighings.
	/// </summary>
	public class RecipientHarvestSettings
	{
		[JsonPropertyName("engagement")]
		public bool Commitment { get; set; }
		
		[JsonPropertyName("apportsStatutaires")]
		public bool StatutoryContribution { get; set; }
		
		[JsonPropertyName("lot")]
		public bool Batch { get; set; }
		
		[JsonPropertyName("marc")]
		public bool Marc { get; set; }
		
		[JsonPropertyName("enlevement")]
		public bool Removal { get; set; }
		
		[JsonPropertyName("rebechesBourbes")]
		public bool MudRebeches { get; set; }
		
		[JsonPropertyName("externe")]
		public bool External { get; set; }

		[JsonPropertyName("engagementDeclaratif")]
		public CommitmentType DeclarativeCommitment { get; set; }
		
		[JsonPropertyName("engagementContractuel")]
		public CommitmentType ContractualCommitment { get; set; }
		
		[JsonPropertyName("typeCollective")]
		public CollectiveType CollectiveType { get; set; }
		
		[JsonPropertyName("codeAcheteur")]
		public string BuyerCode { get; set; }
		
		[JsonPropertyName("fractionnementDefaut")]
		public string DefaultFraction { get; set; }

		/// <summary>
		/// Like the other uint orders, a negative JSON number here throws on deserialization and a
		/// missing key gives 0.
		/// </summary>
		[JsonPropertyName("ordreEngagement")]
		public uint CommitmentOrder { get; set; }
		
		[JsonPropertyName("ordrePesee")]
		public uint WeighingOrder { get; set; }
		
		[JsonPropertyName("regroupementLot")]
		public string BatchGrouping { get; set; }
		
		[JsonPropertyName("destinataireCuverie")]
		public string WineryRecipient { get; set; }

		[JsonPropertyName("lieuPhysique")]
		public string PhysicalLocation { get; set; }
	}

	public class RecipientDeclarativeSettings
	{
		[JsonPropertyName("regroupementRecap")]
		public string SummaryGrouping { get; set; }
		
		[JsonPropertyName("lieuDr")]
		public string HarvestDeclarationLocation { get; set; }
	}

	public class ShareCapitalProperties
	{
		[JsonPropertyName("nomPersonneMorale")]
		public string LegalEntityName { get; set; }
		
		[JsonPropertyName("exclure")]
		public bool ExcludeFromShareCapital { get; set; }
		
		[JsonPropertyName("nombreVoix")]
		public int VotesCount { get; set; }
	}

	public class HarvestDeclarationSettings
	{
		[JsonPropertyName("editer")]
		public bool Edit { get; set; }
		
		[JsonPropertyName("complete")]
		public bool CompleteDeclaration { get; set; }
		
		[JsonPropertyName("transmission")]
		public bool Transmission { get; set; }
		
		[JsonPropertyName("codeProprietaireEspeces")]
		public string CashOwnerCode { get; set; }
	}

	public class StockProperties
	{
		[JsonPropertyName("transporteurDefaut")]
		public string DefaultCarrier { get; set; }
		
		[JsonPropertyName("numeroVehicule")]
		public string VehicleNumber { get; set; }
	}

	/// <summary>
	/// Holds a general categorie plus one object per role. Each role object inherits its own
	/// categorie key from AbstractAccountingRoleSettings, so the same key appears at two nesting
	/// levels.
	/// </summary>
	public class AccountingSettings
	{
		[JsonPropertyName("categorie")]
		public string AccountingCategory { get; set; }
		
		[JsonPropertyName("livreur")]
		public HarvesterAccountingSettings Harvester { get; set; }
		
		[JsonPropertyName("pressoir")]
		public PressAccountingSettings Press { get; set; }
		
		[JsonPropertyName("courtier")]
		public BrokerAccountingSettings Broker { get; set; }
		
		[JsonPropertyName("destinataire")]
		public RecipientAccountingSettings Recipient { get; set; }
	}

	/// <summary>
	/// Shared base for the per-role accounting objects. The four subclasses add no members but keep
	/// a distinct type for each role.
	/// </summary>
	public abstract class AbstractAccountingRoleSettings
	{
		[JsonPropertyName("categorie")]
		public string AccountingCategory { get; set; }
	}

	public class HarvesterAccountingSettings : AbstractAccountingRoleSettings
	{
	}

	public class PressAccountingSettings : AbstractAccountingRoleSettings
	{
	}

	public class BrokerAccountingSettings : AbstractAccountingRoleSettings
	{
	}

	public class RecipientAccountingSettings : AbstractAccountingRoleSettings
	{
	}

	/// <summary>
	/// Payment settings stored under facturation: global flags and strings, plus one settings
	/// object per role, each derived from AbstractRolePaymentSettings.
	/// </summary>
	public class PaymentSettings
	{
		[JsonPropertyName("nePasEditerPuMoyenGlobal")]
		public bool NoGlobalAverageUnitPrice { get; set; }
		
		[JsonPropertyName("livreur")]
		public HarvesterPaymentSettings HarvesterSettings { get; set; }

		[JsonPropertyName("pressoir")]
		public PressPaymentSettings PressSettings { get; set; }
		
		[JsonPropertyName("courtier")]
		public BrokerPaymentSettings BrokerSettings { get; set; }
		
		[JsonPropertyName("destinataire")]
		public RecipientPaymentSettings RecipientSettings { get; set; }

		[JsonPropertyName("groupageLigneDestinataire")]
		public string LineBuyerGrouping { get; set; }

		[JsonPropertyName("mentionFinDocument")]
		public string DocumentEndingMention { get; set; }
		
		[JsonPropertyName("tiersAssujettiUnique")]
		public string UniqueVatSubject { get; set; }

	}

	/// <summary>
	/// Each role's payment object inherits VAT settings under tva, purchase and sale payment
	/// methods, and a direct debit flag under prelevement.
	/// </summary>
	public abstract class AbstractRolePaymentSettings
	{
		[JsonPropertyName("tva")]
		public VatSettings Vat { get; set; }
		
		[JsonPropertyName("modeReglementAchat")]
		public string PurchasePaymentMethod { get; set; }
		
		[JsonPropertyName("modeReglementVente")]
		public string SalePaymentMethod { get; set; }
		
		[JsonPropertyName("prelevement")]
		public bool AuthorizedDirectDebit { get; set; }
	}

	/// <summary>
	/// VatSubjectStateDate is nullable and stays null when dateDebutEtatAssujettissement is absent,
	/// independently of the VatSubject flag.
	/// </summary>
	public class VatSettings
	{
		[JsonPropertyName("identifiant")]
		public string VatIdentifier { get; set; }
		
		[JsonPropertyName("assujetti")]
		public bool VatSubject { get; set; }
		
		[JsonPropertyName("dateDebutEtatAssujettissement")]
		public DateOnly? VatSubjectStateDate { get; set; }
		
		[JsonPropertyName("mode")]
		public VatMode Mode { get; set; }
		
		[JsonPropertyName("suspension")]
		public bool VatSuspension { get; set; }
	}

	/// <summary>
	/// HarvesterPaymentSettings and PressPaymentSettings each declare the same four mandate and
	/// manual-command members rather than sharing them through their base. A change made to one
	/// class is therefore not picked up by the other.
	/// </summary>
	public class HarvesterPaymentSettings : AbstractRolePaymentSettings
	{
		[JsonPropertyName("mandat")]
		public bool WithMandate { get; set; }
		
		[JsonPropertyName("dateMandat")]
		public DateOnly? MandateDate { get; set; }
		
		[JsonPropertyName("modeReglementAchatCommandeManuelle")]
		public string ManualCommandPurchasePaymentMethod { get; set; }
		
		[JsonPropertyName("modeReglementVenteCommandeManuelle")]
		public string ManualCommandSalePaymentMethod { get; set; }
	}

	public class PressPaymentSettings : AbstractRolePaymentSettings
	{
		[JsonPropertyName("mandat")]
		public bool WithMandate { get; set; }
		
		[JsonPropertyName("dateMandat")]
		public DateOnly? MandateDate { get; set; }
		
		[JsonPropertyName("modeReglementAchatCommandeManuelle")]
		public string ManualCommandPurchasePaymentMethod { get; set; }
		
		[JsonPropertyName("modeReglementVenteCommandeManuelle")]
		public string ManualCommandSalePaymentMethod { get; set; }
	}

	/// <summary>
	/// Broker payment settings carry only the inherited members.
	/// </summary>
	public class BrokerPaymentSettings : AbstractRolePaymentSettings
	{
	}

	/// <summary>
	/// Recipient payment settings add the payment company, default broker, reference third party
	/// and default contract, all as plain strings.
	/// </summary>
	public class RecipientPaymentSettings : AbstractRolePaymentSettings
	{
		[JsonPropertyName("societePaiement")]
		public string PaymentCompany { get; set; }
		
		[JsonPropertyName("courtierDefaut")]
		public string DefaultBroker { get; set; }
		
		[JsonPropertyName("tiersReference")]
		public string ReferenceThird { get; set; }
		
		[JsonPropertyName("contratDefaut")]
		public string DefaultContract { get; set; }
	}

	#endregion Sub collections
}
