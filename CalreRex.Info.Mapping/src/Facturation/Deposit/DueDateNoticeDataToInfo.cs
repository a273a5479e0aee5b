/*
 * Maps one due date notice of a deposit into a DueDateNoticeInfo. Its own detail row supplies the
 * identifier, third type and amount, cast to decimal, along with the press, billed and due thirds,
 * while source.Header is the parent deposit: its company, buyer, company account and payment
 * method are summarized, and its inner Header row gives the dates, state, purchase/sale type and
 * SEPA reason. The third's bank account overview is null when the notice has no account. Documents
 * is assigned as the same collection reference.
 */
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Deposit;
using Id.Common.Mapping;
using Id.Common.Tools;

// Ambiguous reference disambiguation
using InfoPaymentMethodInfo = CalreRex.Info.Model.Facturation.Payment.PaymentMethodInfo;

namespace CalreRex.Info.Mapping.Facturation.Deposit;

/// <summary>
/// Mapper of <see cref="DueDateNoticeInfo"/>
/// </summary>
public class DueDateNoticeDataToInfo : AbstractGenericMapper<FullDueDateNotice, DueDateNoticeInfo>
{
    /// <summary>
    /// Payment method mapper
    /// </summary>
    private static readonly IGenericMapper<Data.Entities.Model.pmodreg, InfoPaymentMethodInfo> PaymentMethodMapper;

    /// <summary>
    /// Static constructor
    /// </summary>
    static DueDateNoticeDataToInfo()
    {
        // The payment method mapper is fetched once for the type and reused for every notice
        // mapped; it is requested from the factory the same way as in the deposit snapshot mapper.
        MapperFactory factory = new();
        PaymentMethodMapper = factory.GetMapper<Data.Entities.Model.pmodreg, InfoPaymentMethodInfo>(true);
    }

    /// <summary>
    /// DO mapping
    /// </summary>
    /// <param name="source">Source object</param>
    /// <param name="context">Mapping context</param>
    /// <returns>Mapped object</returns>
    protected override DueDateNoticeInfo DoTransformation(FullDueDateNotice source, IMappingContext context) => new()
    {
        // Base data
        Identifier = source.Detail.IDTRDE_RD,
        Press = DepositMappingHelper.CreateThirdAbstract(source.Press),
        ThirdBilled = DepositMappingHelper.CreateThirdAbstract(source.ThirdBilled),
        ThirdType = Id.Common.Tools.EnumHelper.ToEnum<ShortThirdType>(source.Detail.TYPTRF_RD),
        DueThird = DepositMappingHelper.CreateThirdAbstract(source.DueThird),
        BankAccount = DepositMappingHelper.CreateThirdBankAccountOverview(source.Account),
        Amount = (decimal)source.Detail.MNTREM_RD,

        // Inherits from deposit
        Company = DepositMappingHelper.CreateCompanyAbstract(source.Header.Company),
        Buyer = DepositMappingHelper.CreateThirdAbstract(source.Header.Buyer),
        CompanyAccount = DepositMappingHelper.CreateCompanyBankAccountOverview(source.Header.CompanyBankAccount),
        PaymentMethod = PaymentMethodMapper.Transform(source.Header.PaymentMethod),
        PsType = Id.Common.Tools.EnumHelper.ToEnum<PurchaseSaleType>(source.Header.Header.TYPEAV_RE),

        // Dates
        ValueDate = source.Header.Header.DATVAL_RE,
        DepositDate = source.Header.Header.DATREM_RE,

        // Properties
        State = Id.Common.Tools.EnumHelper.ToEnum<DepositState>(source.Header.Header.ETATRM_RE),
        SepaReason = source.Header.Header.MTSEPA_RE,

        // Documents
        Documents = source.Documents,
    };
}
