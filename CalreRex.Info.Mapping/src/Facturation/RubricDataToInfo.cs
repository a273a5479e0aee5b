/*
 * Maps a prubriq billing rubric row to a RubricInfo. The columns fall into groups that are copied
 * as is. These are identification and labels, category and billing links, and origin selectors.
 * Filters and detail-by flags cover product, town, grape variety, recipient, article and ranking.
 * The rest are quantity and unit settings, pricing sources, VAT and accountant families, validity
 * dates, five custom data slots, mentions and trace columns.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Mapping.Facturation
{
    /// <summary>
    /// Holds no fields; like the other mappers here, it only overrides DoTransformation of
    /// AbstractGenericMapper.
    /// </summary>
    public class RubricDataToInfo : AbstractGenericMapper<prubriq, RubricInfo>
    {
        /// <summary>
        /// No null check is made on source, so a null row fails on the first column read.
        /// </summary>
        protected override RubricInfo DoTransformation(prubriq source, IMappingContext context)
        {
            // OperationNature is the only enum conversion, through
            // EnumHelper.ToEnum<OperationNatureKind> as in RubricCategoryDataToInfo. Order is the
            // only cast, ORDRES_XX to long. Category holds the CODCAR_RC category code.
            // BillingModel holds the CODMOD_MF code, which billing headers and company bank
            // accounts also carry. Timeline, VatCode, Unit and DeductionCode hold raw codes, not
            // objects. A new column needs one more assignment here, with a property of matching
            // type.
            return new RubricInfo
            {
                Year = source.ANNEEV_XX,
                Code = source.CODRUB_RU,
                Kind = source.GENLIG_XX,
                Label = source.LIBRUB_RU,
                ShortLabel = source.LIBRED_RU,
                EditLabel = source.LIBEDT_RU,
                Category = source.CODCAR_RC,
                BillingSet = source.CODRGP_RF,
                BillingModel = source.CODMOD_MF,
                BuySellType = source.TYPEAV_RU,
                InvoiceThirdType = source.TTIFAC_RU,
                ProductOrigin = source.ORGPRO_RU,
                TownOrigin = source.ORGCOM_RU,
                GrapeVarietyOrigin = source.ORGCEP_RU,
                SurfaceCustomDataOrigin = source.ORGPSU_RU,
                RankingFilter = source.FLCAPP_RU,
                ProductFilter = source.FLCPRO_RU,
                TownFilter = source.FLCCOM_RU,
                GrapeVarieryFilter = source.FLCCEP_RU,
                RecipientFilter = source.FLCDST_RU,
                ArticleFilter = source.FLCART_RU,
                RecipientGroupFilter = source.FLCGLA_RU,
                DeductionCode = source.CODTAX_TX,
                DetailByProduct = source.DTLPRO_RU,
                DetailByTown = source.DTLCOM_RU,
                DetailByGrapeVariety = source.DTLCEP_RU,
                DetailByRecipient = source.DTLDST_RU,
                DetailByArticle = source.DTLART_RU,
                DetailByRanking = source.DTLAPP_RU,
                DetailByRecipientGroup = source.DTLGLA_RU,
                Quantity = source.QTETYP_RU,
                FixedQuantity = source.QTEFAC_RU,
                Unit = source.CODUNI_UC,
                ComputationMode = source.MODCAL_RU,
                OperationNature = EnumHelper.ToEnum<OperationNatureKind>(source.NATOPE_RU),
                Timeline = source.CODECH_EC,
                PriceOriginType = source.PRXTYP_RU,
                FixedPrice = source.PRXFAC_RU,
                UseOriginalPrice = source.PRXORI_RU,
                PriceGrid = source.PRXGRL_RU,
                UnitPriceAnnex = source.PRXANX_RU,
                VatCode = source.CODTVA_TV,
                AlwaysVar = source.CALTVA_RU,
                ComputationType = source.TYPCAL_RU,
                StartDate = source.DEBVAL_RU,
                EndDate = source.FINVAL_RU,
                WdCode = source.WDCODE_RU,
                CustomData1 = source.PART01_RU,
                CustomData2 = source.PART02_RU,
                CustomData3 = source.PART03_RU,
                CustomData4 = source.PART04_RU,
                CustomData5 = source.PART05_RU,
                HeaderMention = source.MNTENT_RU,
                FooterMention = source.MNTFIN_RU,
                EditYearDetail = source.EDTANN_RU,
                DeliveryRubric = source.RUBAPP_RU,
                EditOnAmendment = source.EDTAVT_RU,
                DisplayedQuantity = source.QTEEDT_RU,
                DutyFreeAccountantFamily = source.FCPMHT_RU,
                VatAccountantFamily = source.FCPTVA_RU,
                DapHandling = source.DAPGST_RU,
                ActiveData = source.ACTIVE_XX,
                Order = (long)source.ORDRES_XX,
                CreationTrace = source.QCREAT_XX,
                ModificationTrace = source.QMODIF_XX
            };
        }
    }
}
