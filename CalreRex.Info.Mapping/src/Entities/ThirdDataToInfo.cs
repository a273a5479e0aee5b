/*
 * Builds a ThirdInfo business object from one ptiersp row by copying its columns into a tree of
 * nested settings objects. DoTransformation sets the top-level fields directly and hands each
 * group of columns to a private helper: the four roles, address, identifiers, payment, accounting,
 * stock and share capital. The payment helper then calls one helper per role. Every helper reads
 * only the source row and returns new objects, so no state is shared between them and the order of
 * the calls does not change the result. The context parameter is passed down to each helper, but
 * no method here reads it. A few values are converted on the way: explicit numeric casts for
 * counts, order, latitude and longitude, coded columns turned into enums by EnumHelper.ToEnum, and
 * mandate dates parsed from strings by MappingTools.StringToDateOnly.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;
using Id.Common.Tools;
using System.Runtime.CompilerServices;

namespace CalreRex.Info.Mapping.Entities;

/// <summary>
/// Mappeur objet accessor vers objet central.
/// </summary>
public class ThirdDataToInfo : AbstractGenericMapper<ptiersp, ThirdInfo>
{
    /// <summary>
    /// Mappe l'accessor ptiersp vers l'objet central ThirdInfo.
    /// </summary>
    /// <param name="source"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    protected override ThirdInfo DoTransformation(ptiersp source, IMappingContext context) =>
        new()
        {
            Code = source.CODTIE_TI,
            Title = source.CIVILE_XX,
            Name = source.NOMTIE_TI,
            ShortName = source.NOMRED_TI,
            ComplementaryName = source.NOMCPL_TI,
            MaidenName = source.NOMJFL_TI,
            Harvester = MapHarvesterRole(source, context),
            Press = MapPressRole(source, context),
            Broker = MapBrokerRole(source, context),
            Recipient = MapRecipientRole(source, context),
            ActiveData = source.ACTIVE_XX,
            WithPhoto = source.APHOTO_XX,
            PhotoFile = source.NPHOTO_XX,
            Address = MapAddress(source, context),
            Email = source.EMAIL1_XX,
            Identifiers = MapIdentifiers(source, context),
            TaxService = source.SVCIMP_TI,
            DateOfEntry = source.DATENT_TI,
            ReleaseDate = source.DATSOR_TI,
            BirthDate = source.DATNAI_TI,
            CustomData01 = source.PTIE01_TI,
            CustomData02 = source.PTIE02_TI,
            CustomData03 = source.PTIE03_TI,
            CustomData04 = source.PTIE04_TI,
            CustomData05 = source.PTIE05_TI,
            CustomData06 = source.PTIE06_TI,
            CustomData07 = source.PTIE07_TI,
            CustomData08 = source.PTIE08_TI,
            CustomData09 = source.PTIE09_TI,
            CustomData10 = source.PTIE10_TI,
            Payment = MapPaymentSettings(source, context),
            Accounting = MapAccountingSettings(source, context),
            Stock = MapStockSettings(source, context),
            ShareCapital = MapShareCapitalSettings(source, context),
            Latitude = (decimal)source.CRTLAT_XX,
            Longitude = (decimal)source.CRTLON_XX,
            Order = source.ORDRES_XX,
            CreationTrace = source.QCREAT_XX,
            ModificationTrace = source.QMODIF_XX,
            SyncingTrace = source.QSYNCH_XX,
            Syncing = source.TRCSYN_TI
        };


    /// <summary>
    /// Builds the harvester role from the LIV/ALT columns and two nested objects, HarvestBill and
    /// HarvestDeclaration. The three copy and ticket counts are narrowed to int with explicit
    /// casts. The other columns are copied as they are. AggressiveInlining, used on every helper,
    /// is only a hint to the JIT and has no effect on the mapped values.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.HarvesterRole MapHarvesterRole(ptiersp source, IMappingContext context) =>
        new()
        {
            ActiveRole = source.TIELIV_TI,
            WithAlert = source.ALTLIV_TI,
            HarvesterType = source.CODTLI_TL,
            Family = source.FAMLIV_TI,
            HandleHarvestDate = source.PARCEL_TI,
            HandleHarvestTeams = source.GESEQU_TI,
            DefaultHarvestTeam = source.CODEQU_EQ,
            HandleCart = source.GESCHR_TI,
            DefaultPressCenter = source.CNTPES_XX,
            DeclarativeTown = source.CODCOM_CO,
            HarvestBill = new ThirdInfo.HarvestBillSettings()
            {
                NumberOfCopies = (int)source.NBEXBP_TI,
                NumberOfCopiesLessor = (int)source.NBEXBA_TI,
                NumberOfTickets = (int)source.NBEXTK_TI,
                EditDailyQuotas = source.BPTKQJ_TI,
                SendMail = source.MAILBP_TI,
                SendMailLessor = source.MAILBA_TI,
                Observations1 = source.OBSBP1_XX,
                Observations2 = source.OBSBP2_XX
            },
            HandleBaskets = source.GSTPAN_TI,
            DefaultCrates = source.CAIDEF_TI,
            DefaultPalette = source.PALDEF_TI,
            HarvestDeclaration = new ThirdInfo.HarvestDeclarationSettings()
            {
                Edit = source.EDITDR_TI,
                CompleteDeclaration = source.ETOTDR_TI,
                Transmission = source.TRNSDR_TI,
                CashOwnerCode = source.CDPRBA_TI
            }
        };

    /// <summary>
    /// Builds the press role. PRECTG_TI and PRETYP_TI are turned into PressCategory and PressType
    /// by EnumHelper.ToEnum, so an unknown stored code gets whatever result that helper gives. The
    /// EVV number here comes from PREEVV_TI and not from the general NUMEVV_XX column used in
    /// MapIdentifiers.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.PressRole MapPressRole(ptiersp source, IMappingContext context) =>
        new()
        {
            ActiveRole = source.TIEPRE_TI,
            WithAlert = source.ALTPRE_TI,
            PressSettings = new ThirdInfo.PressHarvestSettings()
            {
                QualitativeApproved = source.PREAGQ_TI,
                Category = EnumHelper.ToEnum<PressCategory>(source.PRECTG_TI),
                Type = EnumHelper.ToEnum<PressType>(source.PRETYP_TI),
                Sector = source.PRESEC_TI,
                Responsible = source.PRERSP_TI,
                DeclarativeTown = source.PRECOM_TI,
                CivcCode = source.PRECIV_TI,
                EvvNumber = source.PREEVV_TI
            }
        };

    /// <summary>
    /// The broker role holds only the active flag and the alert flag. Unlike the other three roles,
    /// it gets no nested settings object. The broker's payment and accounting data are built
    /// separately by MapBrokerPaymentSettings and MapAccountingSettings.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.BrokerRole MapBrokerRole(ptiersp source, IMappingContext context) =>
        new()
        {
            ActiveRole = source.TIECOU_TI,
            WithAlert = source.ALTCOU_TI,
        };


    /// <summary>
    /// Builds the recipient role from the DST columns. It has three enum conversions: DSTTYP_TI and
    /// DSTTEN_TI both go to CommitmentType, one as the declarative commitment and one as the
    /// contractual commitment, and DSTCAF_TI goes to CollectiveType. Its EvvNumber (DSTEVV_TI) is a
    /// separate column from both the press EVV number and the general identifier.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.RecipientRole MapRecipientRole(ptiersp source, IMappingContext context) =>
        new()
        {
            ActiveRole = source.TIEDST_TI,
            WithAlert = source.ALTDST_TI,
            HarvestSettings = new ThirdInfo.RecipientHarvestSettings()
            {
                Commitment = source.DSTENG_TI,
                StatutoryContribution = source.DSTAST_TI,
                Batch = source.DSTLOT_TI,
                Marc = source.DSTMAR_TI,
                Removal = source.DSTENL_TI,
                MudRebeches = source.DSTRBB_TI,
                External = source.DSTEXT_TI,
                DeclarativeCommitment = EnumHelper.ToEnum<CommitmentType>(source.DSTTYP_TI),
                ContractualCommitment = EnumHelper.ToEnum<CommitmentType>(source.DSTTEN_TI),
                CollectiveType = EnumHelper.ToEnum<CollectiveType>(source.DSTCAF_TI),
                BuyerCode = source.DSTACH_TI,
                DefaultFraction = source.DSTFRD_TI,
                CommitmentOrder = source.DSTTRI_TI,
                WeighingOrder = source.DSTTRP_TI,
                BatchGrouping = source.DSTRGL_TI,
                WineryRecipient = source.DSTCUV_TI,
                PhysicalLocation = source.DSTLPH_TI
            },
            DeclarativeSettings = new ThirdInfo.RecipientDeclarativeSettings()
            {
                HarvestDeclarationLocation = source.DSTRDR_TI,
                SummaryGrouping = source.DSTRGV_TI
            },
            EvvNumber = source.DSTEVV_TI,
            RecipientGrouping = source.CODGPD_GD,
        };

    /// <summary>
    /// Reads EMAIL1_XX, the same column DoTransformation assigns to the top-level Email.
    /// ThirdInfo.Email and Address.Email therefore always start with the same value, but each is
    /// assigned on its own, so changing one later does not change the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private AddressInfo MapAddress(ptiersp source, IMappingContext context) =>
        new()
        {
            Line1 = source.ADRES1_XX,
            Line2 = source.ADRES2_XX,
            Line3 = source.ADRES3_XX,
            PostalCode = source.CODPOS_XX,
            Town = source.NVILLE_XX,
            Country = source.CODPAY_PY,
            Email = source.EMAIL1_XX,
            Phone1 = source.TELEP1_XX,
            Phone2 = source.TELEP2_XX,
            Cellphone1 = source.TELPOR_XX,
            Cellphone2 = source.TELECO_XX
        };

    /// <summary>
    /// Gathers the third's general registration and external codes into one object. EvvNumber here
    /// reads NUMEVV_XX, which is separate from the role-level EVV columns read by the press and
    /// recipient mappers.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.ThirdIdentifiers MapIdentifiers(ptiersp source, IMappingContext context) =>
        new()
        {
            Siret = source.NSIRET_XX,
            Siren = source.NSIREN_XX,
            ApeCode = source.CODAPE_XX,
            RcsNumber = source.NUMRCS_XX,
            EvvNumber = source.NUMEVV_XX,
            ExciseNumber = source.ACCISE_XX,
            HarvesterNumber = source.NUMREC_TI,
            AgreementNumber = source.NUMAGR_TI,
            CivcNumber = source.NOCIVC_XX,
            SolrinexCode = source.GRTCOD_XX,
            GfaCode = source.GFACOD_XX,
            ExternalCode = source.EXTCOD_XX
        };

    /// <summary>
    /// Combines three third-level payment fields with four role-specific objects, each built by its
    /// own helper below. Each helper reads only the source row, so their order does not matter and
    /// no result is shared between roles.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.PaymentSettings MapPaymentSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            NoGlobalAverageUnitPrice = source.LIVNPM_TI,
            HarvesterSettings = MapHarvesterPaymentSettings(source, context),
            PressSettings = MapPressPaymentSettings(source, context),
            BrokerSettings = MapBrokerPaymentSettings(source, context),
            RecipientSettings = MapRecipientPaymentSettings(source, context),
            DocumentEndingMention = source.MNTFIN_TI,
            LineBuyerGrouping = source.CODGLA_GA,
            UniqueVatSubject = source.TIEASU_TI
        };

    /// <summary>
    /// Builds the harvester's payment settings. MandateDate is parsed from the LIVDTM_TI string by
    /// MappingTools.StringToDateOnly. The VAT block reads the ASJ columns, while the other roles
    /// use the PRE, COU and DST prefixes. VatIdentifier comes from NUMTVA_XX in all four roles, so
    /// every role's VatSettings holds the same VAT number in its own instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.HarvesterPaymentSettings MapHarvesterPaymentSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            WithMandate = source.LIVMDT_TI,
            MandateDate = MappingTools.StringToDateOnly(source.LIVDTM_TI),
            Vat = new ThirdInfo.VatSettings()
            {
                VatIdentifier = source.NUMTVA_XX,
                VatSubject = source.ASJTVA_TI,
                VatSubjectStateDate = source.ASJAND_TI,
                Mode = EnumHelper.ToEnum<VatMode>(source.ASJMOD_TI),
                VatSuspension = source.ASJSUT_TI
            },
            PurchasePaymentMethod = source.LIVMRA_TI,
            SalePaymentMethod = source.LIVMRV_TI,
            ManualCommandPurchasePaymentMethod = source.LIVCMA_TI,
            ManualCommandSalePaymentMethod = source.LIVCMV_TI,
            AuthorizedDirectDebit = source.LIVPAU_TI
        };


    /// <summary>
    /// Follows the same structure as the harvester payment settings, field for field, but reads the
    /// PRE columns: mandate flag and date, VAT block, four payment methods and direct-debit
    /// authorisation. The VAT identifier is again the shared NUMTVA_XX column.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.PressPaymentSettings MapPressPaymentSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            WithMandate = source.PREMDT_TI,
            MandateDate = MappingTools.StringToDateOnly(source.PREDTM_TI),
            Vat = new ThirdInfo.VatSettings()
            {
                VatIdentifier = source.NUMTVA_XX,
                VatSubject = source.PREASJ_TI,
                VatSubjectStateDate = source.PREASD_TI,
                Mode = EnumHelper.ToEnum<VatMode>(source.PREASM_TI),
                VatSuspension = source.PRESUT_TI
            },
            PurchasePaymentMethod = source.PREMRA_TI,
            SalePaymentMethod = source.PREMRV_TI,
            ManualCommandPurchasePaymentMethod = source.PRECMA_TI,
            ManualCommandSalePaymentMethod = source.PRECMV_TI,
            AuthorizedDirectDebit = source.PREPAU_TI
        };

    /// <summary>
    /// The broker payment settings have no mandate fields and no manual-command payment methods,
    /// unlike the harvester and press settings. They hold only the VAT block from the COU columns,
    /// the purchase and sale payment methods, and the direct-debit flag.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.BrokerPaymentSettings MapBrokerPaymentSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            Vat = new ThirdInfo.VatSettings()
            {
                VatIdentifier = source.NUMTVA_XX,
                VatSubject = source.COUASJ_TI,
                VatSubjectStateDate = source.COUASD_TI,
                Mode = EnumHelper.ToEnum<VatMode>(source.COUASM_TI),
                VatSuspension = source.COUSUT_TI
            },
            PurchasePaymentMethod = source.COUMRA_TI,
            SalePaymentMethod = source.COUMRV_TI,
            AuthorizedDirectDebit = source.COUPAU_TI
        };


    /// <summary>
    /// Has the same VAT block and payment methods as the broker, read from the DST columns. It adds
    /// four recipient-only references: payment company, default broker, reference third and default
    /// contract.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.RecipientPaymentSettings MapRecipientPaymentSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            Vat = new ThirdInfo.VatSettings()
            {
                VatIdentifier = source.NUMTVA_XX,
                VatSubject = source.DSTASJ_TI,
                VatSubjectStateDate = source.DSTASD_TI,
                Mode = EnumHelper.ToEnum<VatMode>(source.DSTASM_TI),
                VatSuspension = source.DSTSUT_TI
            },
            PurchasePaymentMethod = source.DSTMRA_TI,
            SalePaymentMethod = source.DSTMRV_TI,
            AuthorizedDirectDebit = source.DSTPAU_TI,
            PaymentCompany = source.DSTSOC_TI,
            DefaultBroker = source.DSTCOU_TI,
            ReferenceThird = source.DSTREF_TI,
            DefaultContract = source.DSTCNT_TI
        };

    /// <summary>
    /// Holds one accounting category for the third as a whole (TIECCP_TI) and one for each role.
    /// Each role's category is wrapped in its own small settings class.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.AccountingSettings MapAccountingSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            AccountingCategory = source.TIECCP_TI,
            Harvester = new ThirdInfo.HarvesterAccountingSettings() { AccountingCategory = source.LIVCCP_TI },
            Press = new ThirdInfo.PressAccountingSettings() { AccountingCategory = source.PRECCP_TI },
            Broker = new ThirdInfo.BrokerAccountingSettings() { AccountingCategory = source.COUCCP_TI },
            Recipient = new ThirdInfo.RecipientAccountingSettings() { AccountingCategory = source.DSTCCP_TI }
        };

    /// <summary>
    /// Copies the default carrier code and the vehicle number into the stock properties without any
    /// conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.StockProperties MapStockSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            DefaultCarrier = source.CODTRS_TS,
            VehicleNumber = source.NVEHCR_TI
        };

    /// <summary>
    /// The votes count is narrowed to int with an explicit cast. The legal entity name and the
    /// exclusion flag are copied as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private ThirdInfo.ShareCapitalProperties MapShareCapitalSettings(ptiersp source, IMappingContext context) =>
        new()
        {
            LegalEntityName = source.NOMCPS_TI,
            VotesCount = (int)source.NBVOIX_TI,
            ExcludeFromShareCapital = source.EXCCSO_TI
        };
}
