/*
 * Builds deferred queries over the data access layer that gather payment deadlines with their
 * payment, invoice, deduction, deposit and third-party data. CreateQuery extends a query of
 * pechrem deadline rows supplied by the caller. It chains joins, carrying the rows forward in
 * anonymous types until they are folded into PaymentInformations, InvoiceData and Deduction, and
 * finally into FullPaymentDeadline. GetDiscountDebtQuery builds the same deduction shape
 * independently, optionally filtered by deadline reference. CreateDepositQuery pairs deposit
 * details with their deposit. GetThirdOverviews is the only member that runs a query; the others
 * return composable queries, and the only shared state is the stored dal.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Manager.Facturation.Dues;
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.Facturation.Dues;
using BriroDor.Base;

namespace CalreRex.Info.Business.Facturation.Dues
{
    /// <summary>
    /// Internal class for building and configuring payment deadline snapshot queries.
    /// </summary>
    internal class PaymentDeadlineSnapshotQueryHelper
    {
        /// <summary>
        /// Supplies dal.Dal, which GetDiscountDebtQuery, CreateDepositQuery and GetThirdOverviews
        /// pass to GetQuery; CreateQuery joins against the managers themselves and does not read
        /// it.
        /// </summary>
        private readonly IDalApports dal;

        /// <summary>
        /// Only stores the argument; no null check is made here, so a null dal surfaces later when
        /// a method dereferences dal.Dal.
        /// </summary>
        public PaymentDeadlineSnapshotQueryHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Creates a query for payment deadlines snapshot with all related data.
        /// </summary>
        /// <returns>Query with projected <see cref="FullPaymentDeadline"/> objects.</returns>
        public IQuery<FullPaymentDeadline> CreateQuery(IQuery<pechrem> baseQuery)
        {
            // Managers are resolved from ManagerFactory on every call and passed directly as join
            // sources; none are kept on the instance.
            var paymentModeManager = ManagerFactory.GetManager<IPaymentMethodManager>();
            var companyBankManager = ManagerFactory.GetManager<ICompanyBankAccountManager>();
            var thirdBankManager = ManagerFactory.GetManager<IThirdBankAccountManager>();
            var bankManager = ManagerFactory.GetManager<IBankManager>();
            var billingDocPaymentManager = ManagerFactory.GetManager<IBillingDocumentPaymentManager>();
            var billingDocTimelineManager = ManagerFactory.GetManager<IBillingDocumentTimelineManager>();
            var billingDocManager = ManagerFactory.GetManager<IBillingDocumentManager>();
            var discountManager = ManagerFactory.GetManager<IDiscountManager>();
            var debtDetailManager = ManagerFactory.GetManager<IDebtDetailManager>();
            var deductionManager = ManagerFactory.GetManager<IDeductionManager>();

            // The first three joins are inner joins, so a deadline is dropped when no payment
            // method matches CODMRG_MR, no company account matches the pair (CODSOC_SO,
            // CPTSOC_BQ), or no bank matches that account's CODBNQ_BQ. Every later step is a left
            // join, keeping the deadline with null partners. Composite keys are anonymous types
            // whose property names and types must match on both sides, which is why TIEECH_ER is
            // renamed CODTIE_TI. Any join matching several rows multiplies the output: one
            // deadline with two discounts and three debt details yields six FullPaymentDeadline
            // rows.
            return baseQuery
                .Join(
                    paymentModeManager,
                    d => d.CODMRG_MR,
                    m => m.CODMRG_MR,
                    (d, m) => new { Deadline = d, Method = m })
                .Join(
                    companyBankManager,
                    d => new
                    {
                        d.Deadline.CODSOC_SO,
                        d.Deadline.CPTSOC_BQ
                    },
                    a => new
                    {
                        a.CODSOC_SO,
                        a.CPTSOC_BQ
                    },
                    (d, a) => new
                    {
                        d.Deadline,
                        d.Method,
                        CompanyAccount = a
                    })
                .Join(
                    bankManager,
                    d => d.CompanyAccount.CODBNQ_BQ,
                    b => b.CODBNQ_BQ,
                    (d, b) => new
                    {
                        d.Deadline,
                        d.Method,
                        d.CompanyAccount,
                        CompanyBank = b
                    })
                .LeftJoin(
                    thirdBankManager,
                    d => new
                    {
                        CODTIE_TI = d.Deadline.TIEECH_ER,
                        d.Deadline.CPTTIE_BQ
                    },
                    a => new
                    {
                        a.CODTIE_TI,
                        a.CPTTIE_BQ
                    },
                    (d, a) => new
                    {
                        d.Deadline,
                        d.Method,
                        d.CompanyAccount,
                        d.CompanyBank,
                        ThirdAccount = a
                    })
                .LeftJoin(
                    bankManager,
                    d => d.ThirdAccount.CODBNQ_BQ,
                    b => b.CODBNQ_BQ,
                    (d, b) => new
                    {
                        d.Deadline,
                        Payment = new PaymentInformations(
                            d.ThirdAccount,
                            b,
                            d.CompanyAccount,
                            d.CompanyBank,
                            d.Method)
                    })
                .LeftJoin(
                    billingDocPaymentManager,
                    d => d.Deadline.IDTETI_CR,
                    p => p.IDTETI_CR,
                    (d, p) => new { d.Deadline, d.Payment, InvoicePayment = p })
                .LeftJoin(
                    billingDocTimelineManager,
                    d => new
                    {
                        d.InvoicePayment.IDTCAL_CE,
                        d.InvoicePayment.DATECH_CH
                    },
                    t => new
                    {
                        t.IDTCAL_CE,
                        t.DATECH_CH
                    },
                    (d, t) => new
                    {
                        d.Deadline,
                        d.Payment,
                        d.InvoicePayment,
                        Timeline = t
                    })
                .LeftJoin(
                    billingDocManager,
                    d => d.Timeline.IDTCAL_CE,
                    b => b.IDTCAL_CE,
                    (d, b) => new
                    {
                        d.Deadline,
                        d.Payment,
                        Invoice = new InvoiceData(
                            d.InvoicePayment,
                            d.Timeline,
                            b)
                    })
                .LeftJoin(
                    deductionManager,
                    d => d.Deadline.IDTDRT_DR,
                    x => x.IDTDRT_DR,
                    (d, x) => new
                    {
                        d.Deadline,
                        d.Payment,
                        d.Invoice,
                        DeductionHeader = x
                    })
                .LeftJoin(
                    discountManager,
                    d => d.DeductionHeader.IDTDRT_DR,
                    x => x.IDTDRT_DR,
                    (d, x) => new
                    {
                        d.Deadline,
                        d.Payment,
                        d.Invoice,
                        d.DeductionHeader,
                        Discount = x
                    })
                .LeftJoin(
                    debtDetailManager,
                    d => d.DeductionHeader.IDTDRT_DR,
                    x => x.IDTDRT_DR,
                    (d, x) => new
                    {
                        d.Deadline,
                        d.Payment,
                        d.Invoice,
                        Deduction = new Deduction(
                            d.DeductionHeader,
                            d.Discount,
                            x)
                    })
                .Select(x => new FullPaymentDeadline(
                    x.Deadline,
                    x.Payment,
                    x.Invoice,
                    x.Deduction));
        }

        /// <summary>
        /// Retrieves discount and debit detail information.
        /// </summary>
        /// <param name="identifiers">Optional list of header deadline deduction identifiers to filter.</param>
        /// <returns>Query of discount-deduction pairs.</returns>
        public IQuery<Deduction> GetDiscountDebtQuery(IList<string>? identifiers = null)
        {
            // Resolved here rather than inline because both are used as join sources in the return
            // below.
            var discountManager = ManagerFactory.GetManager<IDiscountManager>();
            var debtDetailManager = ManagerFactory.GetManager<IDebtDetailManager>();

            // The deduction header query is the root: every returned Deduction starts from one
            // pdetret row, so headers drive the row count.
            IQuery<pdetret> headerQuery = ManagerFactory
                .GetManager<IDeductionManager>()
                .GetQuery(dal.Dal);

            // A null list means no filter and all headers are returned. An empty list keeps the
            // filter, so Contains matches nothing and the query yields no rows. Duplicate
            // identifiers have no effect on the result.
            if (identifiers is not null)
            {
                // The captured list is referenced inside the expression, so its contents at
                // execution time, not at this call, decide the filter.
                headerQuery = headerQuery
                    .Where(d => identifiers.Contains(d.ECHREF_DR));
            }

            // Both joins are left joins keyed on IDTDRT_DR, so a header without a discount or debt
            // detail still produces one Deduction with null parts. Matches multiply: a header with
            // two discounts and two debt details gives four rows. The explicit type arguments on
            // the second join fix the result as Deduction, the inner row as psaiatd and the key as
            // string.
            return headerQuery
                .LeftJoin(
                    discountManager.GetQuery(dal.Dal),
                    h => h.IDTDRT_DR,
                    d => d.IDTDRT_DR,
                    (h, d) => new { Header = h, Discount = d })
                .LeftJoin<Deduction, psaiatd, string>(
                    debtDetailManager.GetQuery(dal.Dal),
                    h => h.Header.IDTDRT_DR,
                    d => d.IDTDRT_DR,
                    (h, d) => new Deduction(
                        h.Header,
                        h.Discount,
                        d));
        }

        /// <summary>
        /// Creates a query for deposit details with related data.
        /// </summary>
        /// <returns>Query with joined deposit information.</returns>
        public IQuery<DepositInformations> CreateDepositQuery()
        {
            // An inner join on IDTREM_RE: a deposit detail with no matching deposit header is left
            // out, and each match produces one DepositInformations pairing detail and header. The
            // query is returned unexecuted.
            return ManagerFactory
                .GetManager<IDepositDetailManager>()
                .GetQuery(dal.Dal)
                .Join<DepositInformations, prement, string>(
                    ManagerFactory
                        .GetManager<IDepositManager>()
                        .GetQuery(dal.Dal),
                    d => d.IDTREM_RE,
                    h => h.IDTREM_RE,
                    (d, h) => new DepositInformations(d, h));
        }

        /// <summary>
        /// Retrieves overview information for specific third parties.
        /// </summary>
        /// <param name="thirds">The set of third-party codes.</param>
        /// <returns>List of third party overviews.</returns>
        public async Task<IList<ThirdOverview>> GetThirdOverviews(ISet<string> thirds)
        {
            // Runs immediately through ToListAsync. Only third parties whose CODTIE_TI is in the
            // set are returned, so codes with no match are simply absent, and an empty set gives
            // an empty list. The query sets no ordering, so callers should not rely on the order
            // of the list.
            return await ManagerFactory.GetManager<IThirdManager>()
                .GetQuery(dal.Dal)
                .Where(t => thirds.Contains(t.CODTIE_TI))
                .Select(t => new ThirdOverview
                {
                    Code = t.CODTIE_TI,
                    Name = t.NOMTIE_TI,
                    Title = t.CIVILE_XX
                })
                .ToListAsync();
        }
    }
}
