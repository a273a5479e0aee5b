using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Info.Model.Facturation;
using Id.Common.Mapping;

namespace CalreRex.Info.Mapping.Facturation;

/// <summary>
/// Mapping d'une ligne de facture depuis sa version métier vers sa version info.
/// </summary>
internal class BillingDetailDataToInfo : AbstractGenericMapper<InvoiceLine, BillingDetailInfo>
{
    /// <summary>
    /// Le mapper des annexes des prix unitaires.
    /// </summary>
    private IGenericMapper<UnitPriceAnnex, BillingDetailUnitPriceAnnexInfo> annexeMapper;

    /// <summary>
    /// Constructeur.
    /// </summary>
    public BillingDetailDataToInfo()
        : base()
    {
        // One annex mapper is created per instance and reused for every line.
        annexeMapper = new BillingDetailUnitPriceAnnexDataToInfo();
    }

    /// <summary>
    /// Méthode de transformation unitaire.
    /// </summary>
    /// <param name="source">L'objet source de la transformation.</param>
    /// <param name="context">Le contexte de mapping.</param>
    /// <returns>L'objet résultant.</returns>
    protected override BillingDetailInfo DoTransformation(InvoiceLine source, IMappingContext context)
    {
        // source.Line must not be null, since every field is read from it.
        return new BillingDetailInfo()
        {
            Identifier = source.Line.IDTCDE_CD,
            DocumentIdentifier = source.Line.IDTCAL_CE,
            Rubric = source.Line.CODRUB_RU,
            Category = source.Line.CODCAR_RC,
            Label = source.Line.LIBEL1_CD,
            LineNumber = (int)source.Line.NUMLIG_CD,
            InvoicedQuantity = source.Line.QTEFAC_CD,
            Unit = source.Line.CODUNI_UF,
            UnitPrice = source.Line.PRIXHT_CD,
            UnitPriceYear = source.Line.ANNPRX_CD,
            DutyFreeAmount = source.Line.MONTHT_CD,
            VatAmount = source.Line.MNTTVA_CD,
            DeductionUnitPrice = source.Line.PUHTRT_CD,
            DeductionVatAmount = source.Line.TVARET_CD,
            Timeline = source.Line.CODECH_EC,
            Vat = source.Line.CODTVA_TV,
            VatRate = source.Line.TVTAUX_TV,
            SubjectToTax = source.Line.ASJTIE_CD,
            VatSuspended = source.Line.SUTTIE_CD,
            DeliveryYear = source.Line.ANNAPP_XX,
            DeliveryThird = source.Line.CODTIE_TI,
            DeliveryCenter = source.Line.CODCEN_CN,
            Recipient = source.Line.DESTIN_XX,
            Product = source.Line.CODDEN_DM,
            Town = source.Line.CODCOM_CO,
            GrapeVariety = source.Line.CODCEP_CE,
            Ranking = source.Line.CODAPP_AP,
            Article = source.Line.CODART_AR,
            RecipientGroup = source.Line.CODGLA_GA,
            StockBatch = source.Line.CODLOT_LS,
            ContractNumber = source.Line.NUMCTT_TT,
            IndiceContrat = source.Line.INDCTT_TT,
            ContractYear = source.Line.ANNCTT_XX,
            RepaymentOfAdvance = source.Line.REPACO_CD,
            AdvanceIdentifier = source.Line.IDTACP_CD,
            SuccessorIdentifier = source.Line.DOCVAL_CD,
            ComputationTrace = source.Line.TRCCAL_CD,
            UnitPriceAnnex = annexeMapper.Transform(source.PriceAnnex, context),
        };
    }
}

/// <summary>
/// Mapping d'une annexe de prix unitaire depuis sa version métier vers sa version info.
/// </summary>
public class BillingDetailUnitPriceAnnexDataToInfo : AbstractGenericMapper<UnitPriceAnnex, BillingDetailUnitPriceAnnexInfo>
{
    /// <summary>
    /// Méthode de transformation unitaire.
    /// </summary>
    /// <param name="source">L'objet source de la transformation.</param>
    /// <param name="context">Le contexte de mapping.</param>
    /// <returns>L'objet résultant.</returns>
    protected override BillingDetailUnitPriceAnnexInfo DoTransformation(UnitPriceAnnex source, IMappingContext context)
    {
        // The annex code is always copied, even when there is no data.
        BillingDetailUnitPriceAnnexInfo annexeInfo = new() { Annex = source.AnnexCode };

        // Null annex data leaves Data null rather than empty, so readers must tell the two cases
        // apart.
        if (source.Data != null)
        {
            annexeInfo.Data = new List<BillingUnitPriceAnnexDataInfo>();

            // Items are copied in source order, one info per item.
            foreach (AnnexData itemData in source.Data)
            {
                annexeInfo.Data.Add(new BillingUnitPriceAnnexDataInfo()
                {
                    Category = itemData.Category,
                    Rubric = itemData.Rubric,
                    Article = itemData.Article,
                    Timeline = itemData.Timeline,
                    UnitPrice = itemData.UnitPrice,
                });
            }
        }

        return annexeInfo;
    }
}
