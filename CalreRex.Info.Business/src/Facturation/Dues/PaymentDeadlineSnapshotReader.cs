/*
 * Reads payment deadline snapshots, either one by primary key or many from find options, and
 * enriches them in memory. Both paths go through QueryAndComplete, which runs a read-only query
 * built by PaymentDeadlineSnapshotQueryHelper, maps each row with InitSnapshot, then fills thirds,
 * company names, deductions, deposits and document type labels in batches. Each step updates the
 * same list in place. ComputeAmounts runs last because it reads the deductions and deposits set by
 * earlier steps.
 */
using System.Collections.Frozen;
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Manager.Facturation.Dues;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Entities;
using CalreRex.Info.Model.Facturation.Dues;
using Id.Common.Exceptions.Data;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <summary>
/// The company code given here is the one Get compares against the loaded header.
/// </summary>
public class PaymentDeadlineSnapshotReader(IDalApports dal, string company)
    : AbstractPaymentDeadlineReader(dal, company)
{
    public async Task<PaymentDeadlineSnapshotInfo> Get(PaymentDeadlineKey key)
    {
        // Rights are checked before any query is built.
        await CheckEntityRights();

        IQuery<pechrem> baseQuery = ManagerFactory.GetManager<IPaymentDeadlineManager>().GetQuery(dal.Dal)
            .Where(key.ToPrimaryKey().ToPredicate());

        var result = await QueryAndComplete(baseQuery);

        // A key matching no row yields an empty list, which is reported as DataNotFoundException.
        if (result == null || result.Count == 0)
        {
            throw new DataNotFoundException();
        }

        // The predicate comes from a primary key, so the first row is taken as the header.
        var headerResult = result.First()!;

        // Check that the obtained header is indeed the one that whom we can access to.
        if (!headerResult.Company.Code.Equals(company))
        {
            // A header belonging to another company raises the same exception as a missing one.
            throw new DataNotFoundException();
        }

        return headerResult;
    }

    public async Task<IList<PaymentDeadlineSnapshotInfo>> GetAll(PaymentDeadlineFindModel model)
    {
        var manager = ManagerFactory.GetManager<IPaymentDeadlineManager>();
        var findOptions = await CreateFindOptions(model);
        var baseQuery = manager.GetQuery(dal.Dal, findOptions);

        return await QueryAndComplete(baseQuery);
    }

    //-----------------------------------------------------------------------

    private async Task<IList<PaymentDeadlineSnapshotInfo>> QueryAndComplete(
        IQuery<pechrem> baseQuery)
    {
        var queryHelper = new PaymentDeadlineSnapshotQueryHelper(dal);

        // The query is marked ReadOnly, since the rows are only mapped into snapshot objects and
        // never saved back.
        var query = queryHelper.CreateQuery(baseQuery).ReadOnly();
        var rawData = await query.ToListAsync();

        return await TransformAndComplete(rawData);
    }

    private async Task<IList<PaymentDeadlineSnapshotInfo>> TransformAndComplete(
        IList<FullPaymentDeadline> rawData)
    {
        var result = new List<PaymentDeadlineSnapshotInfo>();
        foreach (var item in rawData)
        {
            var info = item.InitSnapshot();
            result.Add(info);
        }

        // The order matters: ComputeAmounts needs Debts and Discounts from CompleteUsages and the
        // Deposit from CompleteDeposits.
        await CompleteThirds(result);

        await CompleteCompanies(result);

        await CompleteUsages(result);

        await CompleteDeposits(result);

        await CompleteMiscLabels(result);

        ComputeAmounts(result);

        return result;
    }

    private async Task CompleteThirds(IList<PaymentDeadlineSnapshotInfo> result)
    {
        // The set removes duplicate codes across snapshots. A missing Buyer or Press adds a single
        // null entry.
        var thirdCodeSet = new HashSet<string>();

        foreach (var res in result)
        {
            thirdCodeSet.Add(res.DueThird.Code);
            thirdCodeSet.Add(res.ThirdBilled.Code);
            thirdCodeSet.Add(res.Buyer?.Code);
            thirdCodeSet.Add(res.Press?.Code);
        }

        var queryHelper = new PaymentDeadlineSnapshotQueryHelper(dal);

        // The dictionary indexer throws if a code is not returned by GetThirdOverviews.
        // ToFrozenDictionary throws if two overviews share a Code.
        IDictionary<string, ThirdOverview> dict =
            (await queryHelper.GetThirdOverviews(thirdCodeSet))
                .ToFrozenDictionary(t => t.Code, t => t);

        foreach (var item in result)
        {
            item.DueThird = dict[item.DueThird.Code];
            item.ThirdBilled = dict[item.ThirdBilled.Code];
            if (item.Buyer != null)
            {
                item.Buyer = dict[item.Buyer.Code];
            }

            if (item.Press != null)
            {
                item.Press = dict[item.Press.Code];
            }
        }
    }

    private async Task CompleteCompanies(IList<PaymentDeadlineSnapshotInfo> result)
    {
        var helper = new CompanyHeaderHelper(dal);

        // The company name is resolved for each snapshot at its DueDate, so the same company code
        // can get different names on different dates.
        await helper.ApplyHeaders(
            items: result,
            companyCodeExtractor: s => s.Company.Code,
            dateExtractor: s => s.DueDate,
            applyAction: (s, h) => { s.Company.Name = h.Detail.NOMSOC_ES; });
    }

    private async Task CompleteUsages(IList<PaymentDeadlineSnapshotInfo> result)
    {
        // An empty result skips the deduction query entirely.
        if (result.Count == 0)
        {
            return;
        }

        // This throws if two snapshots share an Identifier.
        IDictionary<string, PaymentDeadlineSnapshotInfo> dict =
            result.ToFrozenDictionary(x => x.Identifier, x => x);

        // We cannot use EF ability to filter within navigation property.
        IList<string> identifiers = dict.Keys.ToList();
        var helper = new PaymentDeadlineSnapshotQueryHelper(dal);

        IList<Deduction> discountDebts = await helper
            .GetDiscountDebtQuery(identifiers).ToListAsync();

        foreach (Deduction discountDebt in discountDebts)
        {
            // Each deduction is attached to its snapshot through the header's ECHREF_DR. A
            // deduction referencing an identifier that was not requested would throw.
            dict[discountDebt.Header.ECHREF_DR].AddDeduction(discountDebt);
        }
    }

    private async Task CompleteDeposits(IList<PaymentDeadlineSnapshotInfo> result)
    {
        // ToLookup groups snapshots that share a deposit detail identifier, so one fetched deposit
        // is applied to all of them. The lookup is never null, and Count is zero when no snapshot
        // has a deposit.
        var dict = result.Where(x => x.Deposit != null).ToLookup(x => x.Deposit!.DetailIdentifier, x => x);

        if (dict == null || dict.Count == 0)
        {
            return;
        }

        var identifiers = dict.Select(x => x.Key).ToList();
        var detailManager = ManagerFactory.GetManager<IDepositDetailManager>();
        var detailHeaderManager = ManagerFactory.GetManager<IDepositManager>();

        // Deposit details are filtered by identifier and joined to their deposit header on
        // IDTREM_RE.
        var query = detailManager
            .GetQuery(dal.Dal)
            .Where(x => identifiers.Contains(x.IDTRDE_RD))
            .Join(detailHeaderManager, d => d.IDTREM_RE, x => x.IDTREM_RE,
                (d, x) => new DepositInformations(d, x));

        IList<DepositInformations> rawData = await query.ToListAsync();

        foreach (DepositInformations depositInfo in rawData)
        {
            DepositOverviewInfo depositOverview = depositInfo.MapDeposit();
            foreach (PaymentDeadlineSnapshotInfo snapshotInfo in dict[depositInfo.Detail.IDTRDE_RD])
            {
                snapshotInfo.Deposit = depositOverview;
            }
        }
    }

    private void ComputeAmounts(IList<PaymentDeadlineSnapshotInfo> result)
    {
        foreach (var item in result)
        {
            // A null list gives 0. For example, debts of 100 and 50 give a DebtAmount of 150.
            item.DebtAmount = item.Debts?.Sum(d => d.Amount) ?? 0;
            item.DiscountedAmount = item.Discounts?.Sum(d => d.Amount) ?? 0;

            if (item.Deposit != null)
            {
                // When a deposit exists, DepositAmount mirrors NetAmount. Otherwise it is left
                // unchanged.
                item.DepositAmount = item.NetAmount;
            }
        }
    }

    private async Task CompleteMiscLabels(IList<PaymentDeadlineSnapshotInfo> result)
    {
        // The cache is shared across the loop, so snapshots with the same document type reuse one
        // fetched ptypcpt.
        var docTypeCache = ManagerFactory.CreateDataCache<ptypcpt, IBillingDocumentTypeManager>(dal.Dal);
        foreach (PaymentDeadlineSnapshotInfo snapshot in result)
        {
            ptypcpt appt = await docTypeCache.Get(new BillingDocumentTypePk { Code = snapshot.Origin.DocumentType });
            snapshot.Origin.DocumentTypeName = appt.LIBEDT_TC;
        }
    }
}
