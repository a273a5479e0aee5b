/*
 * Turns one psociet row into a new CompanyInfo. Most columns are copied straight onto flat
 * properties, while related columns are gathered into nested settings objects built in the same
 * initializer: mentions, invoice edition, invoice appearance, command grouping, discounts, winery
 * links, harvest declaration and Dap. Besides copying, the only work done is a few explicit casts
 * that narrow numeric columns to short, int or long. The mapping context passed in is never read,
 * so the result depends on the source row alone. Each call yields a fresh object graph that shares
 * no nested settings instance with earlier results.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Entities;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Entities
{
    /// <summary>
    /// Declares no fields of its own and overrides only the transformation hook of
    /// AbstractGenericMapper, so converting one row keeps nothing in this class that could affect
    /// the next conversion.
    /// </summary>
    public class CompanyDataToInfo : AbstractGenericMapper<psociet, CompanyInfo>
    {
        #region Méthodes protégées

        /// <summary>
        /// Méthode pour permettre l'implémentation de la transformation
        /// </summary>
        /// <param name="source">Objet source à transformer</param>
        /// <param name="context">Contexte optionnel de transformation (les transformateurs imbriqués
        /// vont utiliser le même contexte)</param>
        /// <returns>Objet transformé</returns>
        protected override CompanyInfo DoTransformation(psociet source, IMappingContext context)
        {
            // Each value comes directly from its column, with no trimming, defaults or null checks
            // here. The casts are the only conversions, and they apply to the copy counts, the
            // font sizes, the unit-price decimal count, the annual day count and Order. If a
            // column is decimal, the cast truncates toward zero, so 10.7 gives a PoliceSize of 10,
            // and a value beyond the short range throws OverflowException. An integer column in an
            // unchecked context wraps instead. Every nested settings object is created here, so
            // none of them is null in the result.
            CompanyInfo oCompanyInfo =  new CompanyInfo
            {
                Code = source.CODSOC_SO,
                Label = source.LIBSOC_SO,
                ShortLabel = source.LIBRED_SO,
                Name = source.NOMSOC_SO,
                ShortName = source.NOMRED_SO,
                AdditionalName = source.NOMCPL_SO,
                WithPhoto = source.APHOTO_XX,
                PhotoFile = source.NPHOTO_XX,
                ManagingCompany = source.SOCGES_SO,
                BillingCompany = source.SOCPAI_SO,
                Address1 = source.ADRES1_XX,
                Address2 = source.ADRES2_XX,
                Address3 = source.ADRES3_XX,
                PostalCode = source.CODPOS_XX,
                Town = source.NVILLE_XX,
                Insee = source.NINSEE_XX,
                CountryCode = source.CODPAY_PY,
                Phone1 = source.TELEP1_XX,
                Phone2 = source.TELEP2_XX,
                CellPhone = source.TELPOR_XX,
                Fax = source.TELECO_XX,
                Email = source.EMAIL1_XX,
                DeclarativeTown = source.CODCOM_CO,
                CivcNumber = source.NOCIVC_XX,
                AgreementNumber = source.NUMAGR_XX,
                SirenNumber = source.NSIREN_XX,
                SiretNumber = source.NSIRET_XX,
                EvvNumber = source.NUMEVV_XX,
                ApeCode = source.CODAPE_XX,
                VatNumber = source.NUMTVA_XX,
                TaxesServiceThird = source.SVCIMP_SO,
                ExcisesNumber = source.ACCISE_XX,
                SolrinexCode = source.GRTCOD_XX,

                CustomData1 = source.PSOC01_SO,
                CustomData2 = source.PSOC02_SO,
                CustomData3 = source.PSOC03_SO,
                CustomData4 = source.PSOC04_SO,
                CustomData5 = source.PSOC05_SO,

                Mentions = new CompanyInfo.MentionsSettings
                {
                    Header = source.MNTENT_SO,
                    Footer = source.MNTFIN_SO,
                    BuyVatSuspension = source.MNTASU_SO,
                    SellVatSuspension = source.MNTVSU_SO,
                    Harvester = source.LIVENT_SO,
                    Press = source.PREENT_SO,
                    Broker = source.COUENT_SO,
                    Recipient = source.DSTENT_SO
                },

                BillingMandate = source.MDTFAC_SO,

                InvoiceEdition = new CompanyInfo.InvoiceEditionSettings
                {
                    EditCompanyAccount = source.EDTRIB_SO,
                    EditSoleAccount = source.EDICPU_SO,
                    EditPaymentTerms = source.EDTPAI_SO,
                    EditContributionTitles = source.EDTCOT_SO,
                    EditIban = source.EDIBAN_SO,
                    InvoicesCopiesCount = (short)source.NBEXFA_SO,
                    SummaryCopiesCount = (short)source.NBEXFR_SO,
                    EditCreditNoteOrigin = source.EDTORI_SO
                },
                InvoiceEditionAppearance = new CompanyInfo.InvoiceAppearanceSettings
                {
                    Police = source.FACPOL_SO,
                    PoliceSize = (short)source.FACTPO_SO,
                    LineHeight = source.FACHDT_SO,
                    ObjectPolice = source.FOBPOL_SO,
                    ObjectPoliceSize = (short)source.FOBTPO_SO,
                    QuantityColumnWidth = source.LCOQTE_SO,
                    UnitColumnWidth = source.LCOUNI_SO,
                    LabelColumnWidth = source.LCOLIB_SO,
                    PriceColumnWidth = source.LCOPUH_SO,
                    AmountColumnWidth = source.LCOMNT_SO,
                    VatColumnWidth = source.LCOTVA_SO,
                    ContractsReferenceText = source.TXTREF_SO,
                    BuyThirdText = source.TIENDV_SO,
                    SellThirdText = source.TIENAP_SO,
                    BuyTotalText = source.TOTNDV_SO,
                    SellTotalText = source.TOTNAP_SO,
                    UnitPriceDecimalPlacesCount = (short)source.NDECPU_SO
                },
                ControlBuyerRib = source.CTLRIB_SO,
                HandleVisas = source.GSTVIS_SO,
                DefaultBuyer = source.ACHDEF_SO,
                DefaultPress = source.PRSDEF_SO,
                ContractsWithSellBuyBuyer = source.CNTACH_SO,
                CommandGrouping = new CompanyInfo.CommandGroupingSettings
                {
                    Mode = source.GPECMD_SO,
                    BuyLabel1 = source.LIBCA1_SO,
                    BuyLabel2 = source.LIBCA2_SO,
                    SellLabel1 = source.LIBCV1_SO,
                    SellLabel2 = source.LIBCV2_SO
                },
                Discounts = new CompanyInfo.DiscountSettings
                {
                    AnnualDaysCount = (int) source.NBJAES_SO,
                    DefaultVat = source.TVAESC_SO
                },
                WineryLinks = new CompanyInfo.WineryLinksSettings
                {
                    ForecastFormat = source.CODFOR_EP
                },
                HarvestDeclaration = new CompanyInfo.HarvestDeclarationSettings
                {
                    ManageRepi = source.DEMXML_SO
                },
                Dap = new CompanyInfo.DapSettings
                {
                    ManageDap = source.DAPGST_SO,
                    TownGrapeDetail = source.DAPCEP_SO,
                    RecipientDetail = source.DAPDST_SO,
                    ProductDetail = source.DAPPRO_SO
                },
                ActiveData = source.ACTIVE_XX,
                Order = (long)source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };
            // The object is returned with every nested settings object already filled. The method
            // keeps no reference to it, so the caller owns the whole graph and may change it
            // without affecting later conversions.
            return oCompanyInfo;
        }

        #endregion
    }
}
