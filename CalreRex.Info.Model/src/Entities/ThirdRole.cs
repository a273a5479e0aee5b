using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

/// <summary>
/// <para>Classe abstraite pour un rôle de tiers.</para>
/// </summary>
public abstract class AbstractThirdRole
{
  /// <summary>
  /// Obtient ou définit un booléen qui indique si le rôle est actif.
  /// </summary>
  [JsonPropertyName("roleActif")]
  public bool ActiveRole { get; set; }

  /// <summary>
  /// Flag shared by every third-party role (deliverer, press, broker and recipient) and serialised
  /// under the JSON name "alerte". Being a plain bool, it reads as false when the property is
  /// missing from the JSON, so a role stored without it behaves as if no alert were set. Renaming
  /// the JSON key would make existing stored roles lose their value.
  /// </summary>
  [JsonPropertyName("alerte")]
  public bool WithAlert { get; set; }
}

/// <summary>
/// <para>Classe contenant les propriétés d'un livreur.</para>
/// </summary>
public class HarvesterRole : AbstractThirdRole
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le code du type de livreur.
  /// </summary>
  [JsonPropertyName("typeLivreur")]
  public string? HarvesterType { get; set; }

  /// <summary>
  /// Obtient ou définit le code de la famille.
  /// </summary>
  [JsonPropertyName("famille")]
  public string? Family { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on gère la date de cueillette.
  /// </summary>
  [JsonPropertyName("gestionDateCueillette")]
  public bool HandleHarvestDate { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on gère l'équipe de cueillette.
  /// </summary>
  [JsonPropertyName("gestionEquipe")]
  public bool HandleHarvestTeams { get; set; }

  /// <summary>
  /// Obtient ou définit le code de l'équipe de cueillette associée par défaut.
  /// </summary>
  [JsonPropertyName("equipeDefaut")]
  public string? DefaultHarvestTeam { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on gère le charroi.
  /// </summary>
  [JsonPropertyName("gestionCharroi")]
  public bool HandleCart { get; set; }

  /// <summary>
  /// Obtient ou définit le code du centre de pressurage associé par défaut.
  /// </summary>
  [JsonPropertyName("centreDefaut")]
  public string? DefaultPressCenter { get; set; }

  /// <summary>
  /// Obtient ou définit le code de la commune de déclaration associée par défaut.
  /// </summary>
  [JsonPropertyName("communeDeclaration")]
  public string? DeclarativeTown { get; set; }

  /// <summary>
  /// Obtient ou définit les propriétés liées aux bons de pesée.
  /// </summary>
  [JsonPropertyName("bonPesee")]
  public HarvestBillSettings? HarvestBill { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on gère la différence TCPO et prix payé.
  /// </summary>
  [JsonPropertyName("gestionPaniers")]
  public bool HandleBaskets { get; set; }

  /// <summary>
  /// Obtient ou définit le type de récipient lié à l'unité de poids POC associée par défaut.
  /// </summary>
  [JsonPropertyName("caisseDefaut")]
  public string? DefaultCrates { get; set; }

  /// <summary>
  /// Obtient ou définit le code du type de type de contenant à récupérer quand on ne précise pas son type.
  /// </summary>
  [JsonPropertyName("paletteDefaut")]
  public string? DefaultPalette { get; set; }

  /// <summary>
  /// Obtient ou définit les propriétés de la déclaration de récolte.
  /// </summary>
  [JsonPropertyName("declarationRecolte")]
  public HarvestDeclarationSettings? HarvestDeclaration { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de récolte pour les livreurs.</para>
/// </summary>
public class HarvestBillSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le nombre d'exemplaires des bons de pesée.
  /// </summary>
  [JsonPropertyName("nbExemplaires")]
  public int NumberOfCopies { get; set; }

  /// <summary>
  /// Obtient ou définit le nombre d'exemplaires des bons de pesée associés à ce livreur lors de l'impression d'une liste de bons.
  /// </summary>
  [JsonPropertyName("nbExemplairesBailleur")]
  public int NumberOfCopiesLessor { get; set; }

  /// <summary>
  /// Obtient ou définit le nombre de tickets des bons de pesée.
  /// </summary>
  [JsonPropertyName("nbTickets")]
  public int NumberOfTickets { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si les récapitulatifs doivent être imprimés sur bons de pesée.
  /// </summary>
  [JsonPropertyName("editerQuotas")]
  public bool EditDailyQuotas { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si les bons de pesée imprimés doivent être envoyés par mail.
  /// </summary>
  [JsonPropertyName("envoiMail")]
  public bool SendMail { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si les bons de pesée imprimés doivent être envoyés par mail pour l'adhérent.
  /// </summary>
  [JsonPropertyName("envoiMailBailleur")]
  public bool SendMailLessor { get; set; }

  /// <summary>
  /// Obtient ou définit les observations à imprimer sur les bons de pesée.
  /// </summary>
  [JsonPropertyName("observations1")]
  public string? Observations1 { get; set; }

  /// <summary>
  /// Obtient ou définit des observations 2 à imprimer sur les bons de pesée.
  /// </summary>
  [JsonPropertyName("observations2")]
  public string? Observations2 { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés d'un pressoir.</para>
/// </summary>
public class PressRole : AbstractThirdRole
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit les propriétés de vendange associées à un pressoir.
  /// </summary>
  [JsonPropertyName("vendange")]
  public PressHarvestSettings? PressSettings { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de vendange pour les pressoirs.</para>
/// </summary>
public class PressHarvestSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si le pressoir est agréé pour les vendanges qualitatives.
  /// </summary>
  [JsonPropertyName("agreeQualitatif")]
  public bool QualitativeApproved { get; set; }

  /// <summary>
  /// Obtient ou définit la catégorie du pressoir.
  /// </summary>
  [JsonPropertyName("categorie")]
  public PressCategory Category { get; set; }

  /// <summary>
  /// Obtient ou définit le type de pressoir.
  /// </summary>
  [JsonPropertyName("type")]
  public PressType Type { get; set; }

  /// <summary>
  /// Obtient ou définit le code du secteur associé par défaut.
  /// </summary>
  [JsonPropertyName("secteur")]
  public string? Sector { get; set; }

  /// <summary>
  /// Obtient ou définit le code du tiers associé par défaut (tiers de type "responsable").
  /// </summary>
  [JsonPropertyName("responsable")]
  public string? Responsible { get; set; }

  /// <summary>
  /// Obtient ou définit le code de la commune de déclaration associée par défaut.
  /// </summary>
  [JsonPropertyName("communeDeclaration")]
  public string? DeclarativeTown { get; set; }

  /// <summary>
  /// Obtient ou définit le code CIVC.
  /// </summary>
  [JsonPropertyName("civc")]
  public string? CivcCode { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro EVV.
  /// </summary>
  [JsonPropertyName("evv")]
  public string? EvvNumber { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés d'un courtier.</para>
/// </summary>
public class BrokerRole : AbstractThirdRole;

/// <summary>
/// <para>Classe contenant les propriétés d'un destinataire.</para>
/// </summary>
public class RecipientRole : AbstractThirdRole
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit les propriétés de vendange associées à un destinataire.
  /// </summary>
  [JsonPropertyName("vendange")]
  public RecipientHarvestSettings? HarvestSettings { get; set; }

  /// <summary>
  /// Obtient ou définit les propriétés de gestion de la déclaration de récolte associées à un destinataire.
  /// </summary>
  [JsonPropertyName("declaratif")]
  public RecipientDeclarativeSettings? DeclarativeSettings { get; set; }

  /// <summary>
  /// Obtient ou définit le code EVV.
  /// </summary>
  [JsonPropertyName("evv")]
  public string? EvvNumber { get; set; }

  /// <summary>
  /// Obtient ou définit le type de groupage utilisé dans les commandes.
  /// </summary>
  [JsonPropertyName("groupageDestinataire")]
  public string? RecipientGrouping { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de vendange pour les destinataires.</para>
/// </summary>
public class RecipientHarvestSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise les engagements.
  /// </summary>
  [JsonPropertyName("engagement")]
  public bool Commitment { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise les apports statutaires.
  /// </summary>
  [JsonPropertyName("apportsStatutaires")]
  public bool StatutoryContribution { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise les lots.
  /// </summary>
  [JsonPropertyName("lot")]
  public bool Batch { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise le marc.
  /// </summary>
  [JsonPropertyName("marc")]
  public bool Marc { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise les enlèvements.
  /// </summary>
  [JsonPropertyName("enlevement")]
  public bool Removal { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise les rebêches et bourbes.
  /// </summary>
  [JsonPropertyName("rebechesBourbes")]
  public bool MudRebeches { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il s'agit d'un destinataire externe.
  /// </summary>
  [JsonPropertyName("externe")]
  public bool External { get; set; }

  /// <summary>
  /// Obtient ou définit le code du type d'engagement déclaratif.
  /// </summary>
  [JsonPropertyName("engagementDeclaratif")]
  public CommitmentType DeclarativeCommitment { get; set; }

  /// <summary>
  /// Obtient ou définit le code du type d'engagement contractuel.
  /// </summary>
  [JsonPropertyName("engagementContractuel")]
  public CommitmentType ContractualCommitment { get; set; }

  /// <summary>
  /// Obtient ou définit le code du type d'engagement collectif.
  /// </summary>
  [JsonPropertyName("typeCollective")]
  public CollectiveType CollectiveType { get; set; }

  /// <summary>
  /// Obtient ou définit le code de l'acheteur associé.
  /// </summary>
  [JsonPropertyName("codeAcheteur")]
  public string? BuyerCode { get; set; }

  /// <summary>
  /// Obtient ou définit le code du fractionnement de lot associé par défaut.
  /// </summary>
  [JsonPropertyName("fractionnementDefaut")]
  public string? DefaultFraction { get; set; }

  /// <summary>
  /// Obtient ou définit l'ordre d'affichage des engagements associés à ce destinataire.
  /// </summary>
  [JsonPropertyName("ordreEngagement")]
  public uint CommitmentOrder { get; set; }

  /// <summary>
  /// Obtient ou définit l'ordre d'impression des bons de pesée associés à ce destinataire.
  /// </summary>
  [JsonPropertyName("ordrePesee")]
  public uint WeighingOrder { get; set; }

  /// <summary>
  /// Obtient ou définit le code du regroupement de lot associé par défaut.
  /// </summary>
  [JsonPropertyName("regroupementLot")]
  public string? BatchGrouping { get; set; }

  /// <summary>
  /// Obtient ou définit le code du destinataire cuverie associé par défaut.
  /// </summary>
  [JsonPropertyName("destinataireCuverie")]
  public string? WineryRecipient { get; set; }

  /// <summary>
  /// Obtient ou définit le code du lieu physique associé par défaut.
  /// </summary>
  [JsonPropertyName("lieuPhysique")]
  public string? PhysicalLocation { get; set; }

  #endregion
}

/// <summary>
/// <para>Propriétés de gestion de la déclaration de récolte associés à un destinataire.</para>
/// </summary>
public class RecipientDeclarativeSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le type de groupage utilisé dans les DR.
  /// </summary>
  [JsonPropertyName("regroupementRecap")]
  public string? SummaryGrouping { get; set; }

  /// <summary>
  /// Obtient ou définit le code du lieu de DR associé par défaut.
  /// </summary>
  [JsonPropertyName("lieuDr")]
  public string? HarvestDeclarationLocation { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés d'une partie sociale.</para>
/// </summary>
public class ShareCapitalProperties
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le nom de la personne morale.
  /// </summary>
  [JsonPropertyName("nomPersonneMorale")]
  public string? LegalEntityName { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il faut exclure le tiers.
  /// </summary>
  [JsonPropertyName("exclure")]
  public bool ExcludeFromShareCapital { get; set; }

  /// <summary>
  /// Obtient ou définit le solde du compte portes-voix.
  /// </summary>
  [JsonPropertyName("nombreVoix")]
  public int VotesCount { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de la déclaration de récolte.</para>
/// </summary>
public class HarvestDeclarationSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on édite la déclaration de récolte.
  /// </summary>
  [JsonPropertyName("editer")]
  public bool Edit { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on utilise une DR complète.
  /// </summary>
  [JsonPropertyName("complete")]
  public bool CompleteDeclaration { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on transmet la DR électroniquement.
  /// </summary>
  [JsonPropertyName("transmission")]
  public bool Transmission { get; set; }

  /// <summary>
  /// Obtient ou définit le code du propriétaire espèces (cependant voir le code société).
  /// </summary>
  [JsonPropertyName("codeProprietaireEspeces")]
  public string? CashOwnerCode { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés du stock.</para>
/// </summary>
public class StockProperties
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le code du transporteur associé par défaut.
  /// </summary>
  [JsonPropertyName("transporteurDefaut")]
  public string? DefaultCarrier { get; set; }

  /// <summary>
  /// Obtient ou définit le numéro du véhicule associé par défaut.
  /// </summary>
  [JsonPropertyName("numeroVehicule")]
  public string? VehicleNumber { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés comptables.</para>
/// </summary>
public class AccountingSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit la catégorie comptable.
  /// </summary>
  [JsonPropertyName("categorie")]
  public string? AccountingCategory { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés comptables pour le livreur.
  /// </summary>
  [JsonPropertyName("livreur")]
  public HarvesterAccountingSettings? Harvester { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés comptables pour le pressoir.
  /// </summary>
  [JsonPropertyName("pressoir")]
  public PressAccountingSettings? Press { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés comptables pour le courtier.
  /// </summary>
  [JsonPropertyName("courtier")]
  public BrokerAccountingSettings? Broker { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés comptables pour le destinataire.
  /// </summary>
  [JsonPropertyName("destinataire")]
  public RecipientAccountingSettings? Recipient { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés comptables.</para>
/// </summary>
public abstract class AbstractAccountingRoleSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit la catégorie comptable.
  /// </summary>
  [JsonPropertyName("categorie")]
  public string? AccountingCategory { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés comptables pour un livreur.</para>
/// </summary>
public class HarvesterAccountingSettings : AbstractAccountingRoleSettings;

/// <summary>
/// <para>Classe contenant les propriétés comptables pour un pressoir.</para>
/// </summary>
public class PressAccountingSettings : AbstractAccountingRoleSettings;

/// <summary>
/// <para>Classe contenant les propriétés comptables pour un courtier.</para>
/// </summary>
public class BrokerAccountingSettings : AbstractAccountingRoleSettings;

/// <summary>
/// <para>Classe contenant les propriétés comptables pour un destinataire.</para>
/// </summary>
public class RecipientAccountingSettings : AbstractAccountingRoleSettings;

/// <summary>
/// <para>Classe contenant les propriétés de factures.</para>
/// </summary>
public class PaymentSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique si l'on n'imprime pas le prix unitaire moyen global.
  /// </summary>
  [JsonPropertyName("nePasEditerPuMoyenGlobal")]
  public bool NoGlobalAverageUnitPrice { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés de facturation spécifiques pour le livreur.
  /// </summary>
  [JsonPropertyName("livreur")]
  public HarvesterPaymentSettings? HarvesterSettings { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés de facturation spécifiques pour le pressoir.
  /// </summary>
  [JsonPropertyName("pressoir")]
  public PressPaymentSettings? PressSettings { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés de facturation spécifiques pour le courtier.
  /// </summary>
  [JsonPropertyName("courtier")]
  public BrokerPaymentSettings? BrokerSettings { get; set; }

  /// <summary>
  /// Obtient ou définit des propriétés de facturation spécifiques pour le destinataire.
  /// </summary>
  [JsonPropertyName("destinataire")]
  public RecipientPaymentSettings? RecipientSettings { get; set; }

  /// <summary>
  /// Obtient ou définit le regroupement pour lignes acheteur.
  /// </summary>
  [JsonPropertyName("groupageLigneDestinataire")]
  public string? LineBuyerGrouping { get; set; }

  /// <summary>
  /// Obtient ou définit la mention de fin de document.
  /// </summary>
  [JsonPropertyName("mentionFinDocument")]
  public string? DocumentEndingMention { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe abstraite pour les informations de facturation pour un rôle de tiers.</para>
/// </summary>
public abstract class AbstractRolePaymentSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit les propriétés de TVA.
  /// </summary>
  [JsonPropertyName("tva")]
  public VatSettings? Vat { get; set; }

  /// <summary>
  /// Obtient ou définit le mode de règlement appliqué aux factures d'achat.
  /// </summary>
  [JsonPropertyName("modeReglementAchat")]
  public string? PurchasePaymentMethod { get; set; }

  /// <summary>
  /// Obtient ou définit le mode de règlement appliqué aux factures de vente.
  /// </summary>
  [JsonPropertyName("modeReglementVente")]
  public string? SalePaymentMethod { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il accepte le prélèvement pour les factures de vente.
  /// </summary>
  [JsonPropertyName("prelevement")]
  public bool AuthorizedDirectDebit { get; set; }

  #endregion
}

/// <summary>
/// <para>Informations sur la TVA.</para>
/// </summary>
public class VatSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le code du type d'identification TVA.
  /// </summary>
  [JsonPropertyName("identifiant")]
  public string? VatIdentifier { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il est assujetti à la TVA.
  /// </summary>
  [JsonPropertyName("assujetti")]
  public bool VatSubject { get; set; }

  /// <summary>
  /// Obtient ou définit la date de début d'état d'assujetissement.
  /// </summary>
  [JsonPropertyName("dateDebutEtatAssujettissement")]
  public DateOnly? VatSubjectStateDate { get; set; }

  /// <summary>
  /// Obtient ou définit le mode TVA
  /// </summary>
  [JsonPropertyName("mode")]
  public VatMode Mode { get; set; }

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il faut appliquer la suspension de TVA.
  /// </summary>
  [JsonPropertyName("suspension")]
  public bool VatSuspension { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de facturation pour les livreurs.</para>
/// </summary>
public class HarvesterPaymentSettings : AbstractRolePaymentSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il a un mandat.
  /// </summary>
  [JsonPropertyName("mandat")]
  public bool WithMandate { get; set; }

  /// <summary>
  /// Obtient ou définit la date du mandat.
  /// </summary>
  [JsonPropertyName("dateMandat")]
  public DateOnly? MandateDate { get; set; }

  /// <summary>
  /// Obtient ou définit le mode de règlement appliqué aux factures d'achat pour les commandes manuelles.
  /// </summary>
  [JsonPropertyName("modeReglementAchatCommandeManuelle")]
  public string? ManualCommandPurchasePaymentMethod { get; set; }

  /// <summary>
  /// Obtient ou définit le mode de règlement appliqué aux factures de vente pour les commandes manuelles.
  /// </summary>
  [JsonPropertyName("modeReglementVenteCommandeManuelle")]
  public string? ManualCommandSalePaymentMethod { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de facturation pour les pressoirs.</para>
/// </summary>
public class PressPaymentSettings : AbstractRolePaymentSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit un booléen qui indique s'il a un mandat.
  /// </summary>
  [JsonPropertyName("mandat")]
  public bool WithMandate { get; set; }

  /// <summary>
  /// Obtient ou définit la date du mandat.
  /// </summary>
  [JsonPropertyName("dateMandat")]
  public DateOnly? MandateDate { get; set; }

  /// <summary>
  /// Obtient ou définit le mode de règlement appliqué aux factures d'achat pour les commandes manuelles.
  /// </summary>
  [JsonPropertyName("modeReglementAchatCommandeManuelle")]
  public string? ManualCommandPurchasePaymentMethod { get; set; }

  /// <summary>
  /// Obtient ou définit le mode de règlement appliqué aux factures de vente pour les commandes manuelles.
  /// </summary>
  [JsonPropertyName("modeReglementVenteCommandeManuelle")]
  public string? ManualCommandSalePaymentMethod { get; set; }

  #endregion
}

/// <summary>
/// <para>Classe contenant les propriétés de facturation pour les courtiers.</para>
/// </summary>
public class BrokerPaymentSettings : AbstractRolePaymentSettings;

/// <summary>
/// <para>Classe contenant les propriétés de facturation pour les destinataires.</para>
/// </summary>
public class RecipientPaymentSettings : AbstractRolePaymentSettings
{
  #region Propriétés

  /// <summary>
  /// Obtient ou définit le code du tiers de type vente associé par défaut.
  /// </summary>
  [JsonPropertyName("societePaiement")]
  public string? PaymentCompany { get; set; }

  /// <summary>
  /// Obtient ou définit le code du tiers de type courtier associé par défaut.
  /// </summary>
  [JsonPropertyName("courtierDefaut")]
  public string? DefaultBroker { get; set; }

  /// <summary>
  /// Obtient ou définit le code du tiers de type référence associé par défaut.
  /// </summary>
  [JsonPropertyName("tiersReference")]
  public string? ReferenceThird { get; set; }

  /// <summary>
  /// Obtient ou définit le code du contrat associé par défaut.
  /// </summary>
  [JsonPropertyName("contratDefaut")]
  public string? DefaultContract { get; set; }

  #endregion
}
