/*
 * Flattens a FullDeposit (its header row plus the joined company, buyer, payment method, bank
 * account and detail rows) into a DepositSnapshotInfo. Header columns are copied as they are,
 * except the purchase/sale type and state codes, which EnumHelper.ToEnum converts to
 * PurchaseSaleType and DepositState. Joined rows are reduced to abstracts through
 * DepositMappingHelper, while the payment method and each detail go through mappers that the
 * static constructor obtains from MapperFactory. Because those mappers are static, every instance
 * of this class shares the same two.
 */
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Deposit;
using Id.Common.Mapping;
using Id.Common.Tools;

// Ambiguous reference disambiguation
using InfoDepositDetailSnapshotInfo = CalreRex.Info.Model.Facturation.Deposit.DepositDetailSnapshotInfo;
using InfoPaymentMethodInfo = CalreRex.Info.Model.Facturation.Payment.PaymentMethodInfo;

namespace CalreRex.Info.Mapping.Facturation.Deposit;

/// <summary>
/// Mapper of <see cref="DepositSnapshotInfo"/>
/// </summary>
public class DepositSnapshotDataToInfo : AbstractGenericMapper<FullDeposit, DepositSnapshotInfo>
{
    /// <summary>
    /// Payment method mapper
    /// </summary>
    private static readonly IGenericMapper<Data.Entities.Model.pmodreg, InfoPaymentMethodInfo> PaymentMethodMapper;

    /// <summary>
    /// Deposit detail mapper
    /// </summary>
    private static readonly IGenericMapper<DepositDetail, InfoDepositDetailSnapshotInfo> DetailMapper;

    /// <summary>
    /// Static constructor
    /// </summary>
    static DepositSnapshotDataToInfo()
    {
        // Runs once, before the first use of the type, so the factory lookups are not repeated on
        // each mapping call.
        MapperFactory factory = new();
        PaymentMethodMapper = factory.GetMapper<Data.Entities.Model.pmodreg, InfoPaymentMethodInfo>(true);
        DetailMapper = factory.GetMapper<DepositDetail, InfoDepositDetailSnapshotInfo>(true);
    }

    /// <summary>
    /// DO mapping
    /// </summary>
    /// <param name="source">Source object</param>
    /// <param name="context">Mapping context</param>
    /// <returns>Mapped object</returns>
    protected override DepositSnapshotInfo DoTransformation(FullDeposit source, IMappingContext context) => new()
    {
        // Base data
        Identifier = source.Header.IDTREM_RE,
        Company = DepositMappingHelper.CreateCompanyAbstract(source.Company),
        DocumentType = source.Header.CODTYP_TC,
        DocumentNumber = source.Header.NUMDOC_RE,
        Label = source.Header.LIBREM_RE,
        EditingLabel = source.Header.LIBEDT_RE,

        // Joins
        Buyer = DepositMappingHelper.CreateThirdAbstract(source.Buyer),
        PaymentMethod = PaymentMethodMapper.Transform(source.PaymentMethod),
        CompanyAccount = DepositMappingHelper.CreateCompanyBankAccountOverview(source.CompanyBankAccount),
        PsType = Id.Common.Tools.EnumHelper.ToEnum<PurchaseSaleType>(source.Header.TYPEAV_RE),
        Model = source.Header.CODMOD_MF,

        // Dates
        StartDate = source.Header.DATDEB_RE,
        Deadline = source.Header.DATBUT_RE,
        ValueDate = source.Header.DATVAL_RE,
        DepositDate = source.Header.DATREM_RE,

        // Properties
        State = Id.Common.Tools.EnumHelper.ToEnum<DepositState>(source.Header.ETATRM_RE),
        BankProtocol = source.Header.CODPRB_PB,
        FileExtension = source.Header.EXTFIC_RE,
        FileName = source.Header.NOMFIC_RE,
        FilePrefix = source.Header.PFXFIC_RE,
        Sent = source.Header.REMBNQ_RE,
        SepaReason = source.Header.MTSEPA_RE,
        UseDueDateForRfAttestation = source.Header.ARFDEC_RE,

        // Traceability
        CreationTrace = source.Header.QCREAT_XX,
        ModificationTrace = source.Header.QMODIF_XX,

        // Details
        Details = MapDetails(source)
    };

    /// <summary>
    /// Maps details collection
    /// </summary>
    /// <param name="source">Source deposit</param>
    /// <returns>Mapped details collection</returns>
    private IList<InfoDepositDetailSnapshotInfo> MapDetails(FullDeposit source)
    {
        // A null detail collection stays null in the result rather than becoming an empty list; an
        // empty collection gives an empty list.
        if (source.Details == null)
            return null;
        IList<InfoDepositDetailSnapshotInfo> details = new List<InfoDepositDetailSnapshotInfo>();
        // Each detail is mapped in enumeration order, so the result has one entry per source
        // detail at the same position; three details give a three-item list.
        foreach (DepositDetail d in source.Details)
            details.Add(DetailMapper.Transform(d));
        // The returned list is a new one, separate from the source collection.
        return details;
    }
}
