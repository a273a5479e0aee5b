/*
 * Extension methods that build a PaymentDeadlineSnapshotInfo from a FullPaymentDeadline.
 * InitSnapshot copies the deadline's fields, the company and third-party bank accounts and the
 * third-party codes, then calls MapOrigin to attach the originating document. AddDeduction appends
 * discount or debt overviews to lists created on first use. MapDeposit builds a deposit overview
 * from DepositInformations. The payment method mapper is created once and shared by every call.
 */
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Mapping.Facturation.Payment;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Dues;
using CalreRex.Info.Model.Facturation.Payment;
using Id.Common.Mapping;
using Id.Common.Tools;

namespace CalreRex.Info.Business.Facturation.Dues;

internal static class PaymentDeadlineSnapshotMappingExtensions
{
    /// <summary>
    /// Built when the type is first initialised and reused by every InitSnapshot call.
    /// </summary>
    private static readonly IGenericMapper<pmodreg, PaymentMethodInfo> paymentMethodMapper = new MapperFactory().GetMapper<pmodreg, PaymentMethodInfo>(true);

    public static PaymentDeadlineSnapshotInfo InitSnapshot(this FullPaymentDeadline data)
    {
        // Stored codes for Type, ThirdType and PsType go through EnumHelper.ToEnum. CompanyAccount
        // is dereferenced with the null-forgiving operator, so it must be set. A missing
        // CompanyBank yields an empty Bic, while NetAmount is cast to decimal and AlreadyPayed is
        // assigned as is.
        PaymentDeadlineSnapshotInfo snapshot = new PaymentDeadlineSnapshotInfo()
        {
            Identifier = data.Deadline.IDTECR_ER,
            Company = new CompanyOverview { Code = data.Deadline.CODSOC_SO },
            Type = Id.Common.Tools.EnumHelper.ToEnum<PaymentDeadlineType>(data.Deadline.TYPECH_ER),
            ThirdType = Id.Common.Tools.EnumHelper.ToEnum<ShortThirdType>(data.Deadline.TYPTIE_ER),
            PsType = Id.Common.Tools.EnumHelper.ToEnum<PurchaseSaleType>(data.Deadline.TYPEAV_ER),
            DueDate = data.Deadline.DATECH_ER,
            CompanyAccount = new CompanyBankAccountOverview
            {
                Iban = data.Payment.CompanyAccount!.DisplayIban(),
                Bic = data.Payment.CompanyBank?.CODBIC_BQ ?? string.Empty,
                Ventilation = data.Deadline.CODVNT_VR
            },
            ThirdBilled = CreateThirdOverview(data.Deadline.TIEFAC_ER),
            DueThird = CreateThirdOverview(data.Deadline.TIEECH_ER),
            Buyer = CreateThirdOverview(data.Deadline.TIEACH_ER),
            Press = CreateThirdOverview(data.Deadline.TIEPRS_ER),
            PaymentMethod = paymentMethodMapper.Transform(data.Payment.PaymentMethod),
            Account = CreateThirdAccount(data.Payment),
            NetAmount = (decimal) data.Deadline.MNTNET_ER,
            AlreadyPayed = data.Deadline.ECHRGL_ER
        };

        // Only the detail identifier is filled here, and MapDeposit builds the fuller overview.
        // When IDTRDE_RD is null or empty, Deposit stays unset.
        if (!string.IsNullOrEmpty(data.Deadline.IDTRDE_RD))
        {
            snapshot.Deposit = new DepositOverviewInfo
            {
                DetailIdentifier = data.Deadline.IDTRDE_RD
            };
        }

        // The origin is attached last, after every other field of the snapshot is set.
        snapshot.MapOrigin(data);

        return snapshot;
    }

    /// <summary>
    /// Returns null when there is no third-party account. Unlike the company account, its Bic stays
    /// null when ThirdBank is missing.
    /// </summary>
    private static ThirdBankAccountOverview? CreateThirdAccount(PaymentInformations payment)
    {
        if (payment.ThirdAccount is null)
        {
            return null;
        }

        return new ThirdBankAccountOverview
        {
            Iban = payment.ThirdAccount!.DisplayIban(),
            Bic = payment.ThirdBank?.CODBIC_BQ
        };
    }

    /// <summary>
    /// A null or empty code gives null rather than an overview with a blank Code. This helper
    /// serves all four third-party roles.
    /// </summary>
    private static ThirdOverview? CreateThirdOverview(string thirdCode)
    {
        if (string.IsNullOrEmpty(thirdCode))
        {
            return null;
        }

        return new ThirdOverview
        {
            Code = thirdCode
        };
    }


    /// <summary>
    /// Complète le snapshot avec la décomposition d'origine de l'échéance.
    /// </summary>
    public static void MapOrigin(this PaymentDeadlineSnapshotInfo snapshot, FullPaymentDeadline data)
    {
        // The cases are tested in priority order: invoice header, then discount, then debt. The
        // first match sets Origin and returns, and when none matches, Origin is left untouched.
        if (data.Invoice?.Header is not null)
        {
            snapshot.Origin = new InvoiceOriginInfo
            {
                Identifier = data.Invoice.Header.IDTCAL_CE,
                DocumentType = data.Invoice.Header.CODCPT_CE,
                DocumentNumber = data.Invoice.Header.NUMDOC_CE,
                BillingDate = data.Invoice.Header.DATDOC_CE,
                Label1 = data.Invoice.Header.LIBEL1_CE,
                Label2 = data.Invoice.Header.LIBEL2_CE,
                Credit = data.Invoice.Header.AVOIRX_CE,
                DueDatesInfos = new InvoiceOriginInfo.DueDatesInformations
                {
                    AmountExcludingTax =
                        (decimal) (data.Invoice.DueDates.MHTARF_CH + data.Invoice.DueDates.MHTNRF_CH + data.Invoice.DueDates.MHTASJ_CH + data.Invoice.DueDates.MHTSUT_CH),
                    DutyFreeAmountLiable = (decimal) data.Invoice.DueDates.MHTASJ_CH,
                    DutyFreeAmountSuspended = (decimal) data.Invoice.DueDates.MHTSUT_CH,
                    DutyFreeAmountNonLiableRefund = (decimal) data.Invoice.DueDates.MHTARF_CH,
                    DutyFreeAmountNonLiableNonRefund = (decimal) data.Invoice.DueDates.MHTNRF_CH,
                    DeductionAmount = (decimal) data.Invoice.DueDates.TOTRET_CH,
                    VatAmount = (decimal) data.Invoice.DueDates.TOTTVA_CH,
                    Label = data.Invoice.DueDates.LIBECH_CH
                }
            };

            return;
        }

        // This origin takes its date from DATSAI_DR, whereas discount overviews added through
        // AddDeduction use DATVRS_DR.
        if (data.Deduction?.Discount is not null)
        {
            snapshot.Origin = new DiscountOriginInfo
            {
                Identifier = data.Deduction.Header.IDTDRT_DR,
                DocumentType = data.Deduction.Header.CODTYP_TC,
                DocumentNumber = data.Deduction.Header.NUMDOC_DR,
                Label = data.Deduction.Header.LIBRET_DR,
                EditingLabel = data.Deduction.Header.LIBEDT_DR,
                DiscountDate = data.Deduction.Header.DATSAI_DR,
                Interests = new DiscountOriginInfo.InterestsInformations
                {
                    Days = (int) data.Deduction.Discount.NBJINT_ES,
                    VatCode = data.Deduction.Discount.CODTVA_TV,
                    VatRate = (decimal) data.Deduction.Discount.TVTAUX_TV,
                    Rate = (decimal) data.Deduction.Discount.ITTAUX_ES
                },
                Amount = (decimal) data.Deduction.Header.MNTTOT_DR,
                FeesAmount = (decimal) data.Deduction.Discount.MHTFRA_ES,
                VatFeesAmount = (decimal) data.Deduction.Discount.MNTTVA_ES
            };

            return;
        }

        // Reached only when the deduction has no Discount. A deduction carrying both is treated as
        // a discount.
        if (data.Deduction?.Debt is not null)
        {
            snapshot.Origin = new DebtOriginInfo
            {
                Identifier = data.Deduction.Header.IDTDRT_DR,
                DocumentType = data.Deduction.Header.CODTYP_TC,
                DocumentNumber = data.Deduction.Header.NUMDOC_DR,
                Label = data.Deduction.Header.LIBRET_DR,
                EditingLabel = data.Deduction.Header.LIBEDT_DR,
                DebtDate = data.Deduction.Header.DATSAI_DR,
                Amount = (decimal) data.Deduction.Header.MNTTOT_DR
            };
        }
    }

    /// <summary>
    /// Both Detail and Deposit are dereferenced, so each must be present. The identifier comes from
    /// the detail and every other field from the deposit.
    /// </summary>
    public static DepositOverviewInfo MapDeposit(this DepositInformations deposit)
    {
        return new DepositOverviewInfo
        {
            DetailIdentifier = deposit.Detail.IDTRDE_RD,
            DocumentType = deposit.Deposit.CODTYP_TC,
            DocumentNumber = deposit.Deposit.NUMDOC_RE,
            PaymentMethodCode = deposit.Deposit.CODMRG_MR,
            DepositDate = deposit.Deposit.DATREM_RE,
            ValueDate = deposit.Deposit.DATVAL_RE
        };
    }

    /// <summary>
    /// A deduction with a Discount is added only as a discount, even when it also has a Debt, and
    /// one with neither adds nothing. Each list stays null until its first entry.
    /// </summary>
    public static void AddDeduction(this PaymentDeadlineSnapshotInfo snapshot, Deduction deduction)
    {
        if (deduction.Discount is not null)
        {
            snapshot.Discounts ??= new List<PaymentDeadlineSnapshotInfo.DiscountOverview>();
            snapshot.Discounts.Add(CreateDiscountOverview(deduction.Header, deduction.Discount));
            return;
        }

        if (deduction.Debt is not null)
        {
            snapshot.Debts ??= new List<PaymentDeadlineSnapshotInfo.DebtOverview>();
            snapshot.Debts.Add(CreateDebtOverview(deduction.Header, deduction.Debt));
        }
    }

    /// <summary>
    /// The date is taken from DATVRS_DR. The interest block and the fee amounts come from the
    /// discount, and the rest comes from the header.
    /// </summary>
    private static PaymentDeadlineSnapshotInfo.DiscountOverview CreateDiscountOverview(pdetret header, pescmpt discount)
    {
        return new PaymentDeadlineSnapshotInfo.DiscountOverview
        {
            Identifier = header.IDTDRT_DR,
            DocumentType = header.CODTYP_TC,
            DocumentNumber = header.NUMDOC_DR,
            Label = header.LIBRET_DR,
            EditingLabel = header.LIBEDT_DR,
            DiscountDate = header.DATVRS_DR,
            Interest = new PaymentDeadlineSnapshotInfo.DiscountOverview.InterestInfo
            {
                Days = (int) discount.NBJINT_ES,
                VatCode = discount.CODTVA_TV,
                VatRate = (decimal) discount.TVTAUX_TV,
                Rate = (decimal) discount.ITTAUX_ES
            },
            Amount = (decimal) header.MNTTOT_DR,
            FeesAmount = (decimal) discount.MHTFRA_ES,
            VatFeesAmount = (decimal) discount.MNTTVA_ES
        };
    }

    /// <summary>
    /// Every value here is read from the header, including DATVRS_DR as the debt date.
    /// </summary>
    private static PaymentDeadlineSnapshotInfo.DebtOverview CreateDebtOverview(pdetret header, psaiatd debt)
    {
        return new PaymentDeadlineSnapshotInfo.DebtOverview
        {
            Identifier = header.IDTDRT_DR,
            DocumentType = header.CODTYP_TC,
            DocumentNumber = header.NUMDOC_DR,
            Label = header.LIBRET_DR,
            EditingLabel = header.LIBEDT_DR,
            DebtDate = header.DATVRS_DR,
            Amount = (decimal) header.MNTTOT_DR
        };
    }
}
