/*
 * Loads deposit detail rows and enriches them with related records through a single joined query,
 * then optionally attaches their document identifiers. GetDetails joins each detail to its deposit
 * header and its due third, and left-joins its third bank account, its billed third, its press
 * third and its bank. GetDocuments then fills each detail's Documents map with a second query.
 * GetFullDueDateNotices calls GetDetails with documents, loads the full deposits for the headers
 * those details reference, and pairs each detail with its header. The helper managers are created
 * anew on each call and are not shared.
 */
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Manager.Impl.Entities;
using CalreRex.Data.Entities.Manager.Impl.Facturation.Payment;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using System.Collections.Frozen;
using System.Threading.Tasks;
using Criteria = Id.Common.Query.Criteria.Criteria;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Deposit;

/// <summary>
/// Manager for premdet rows, keyed by a uint.
/// </summary>
public class DepositDetailManager : AbstractManager<premdet, uint>, IDepositDetailManager
{
    /// <summary>
    /// A null row yields key 0.
    /// </summary>
    public override uint GetKey(premdet obj) => obj?.NUMENR_XX ?? 0;

    public async Task<IList<FullDueDateNotice>> GetFullDueDateNotices(ILanteNiaDal dal, FindOptions options, FindOptions headerOptions)
    {
        IList<DepositDetail> details = await GetDetails(dal, options, headerOptions, withDocuments: true);
        
        // Returning early avoids running the deposit query with an empty IN list.
        if (details == null || details.Count == 0)
        {
            return [];
        }

        FindOptions ams = new FindOptions();

        // Several details can share one header, so the IN list may repeat ids.
        ams.Where(Criteria.In(PrementFields.IDTREM_RE,
            details.Select(x => x.Detail.IDTREM_RE).AsEnumerable<object>()));
        
        IDepositManager depositManager = new DepositManager();

        // ToFrozenDictionary throws if two returned deposits have the same IDTREM_RE.
        IDictionary<string, FullDeposit> deposits = (await depositManager.GetFullDeposits(dal, ams, false)).ToFrozenDictionary(x => x.Header.IDTREM_RE, x => x);

        IList<FullDueDateNotice> results = [];

        foreach (var detail in details)
        {
            // A detail whose header was not returned is dropped, so the result can be shorter than
            // details.
            if (!deposits.TryGetValue(detail.Detail.IDTREM_RE, out var header))
            {
                continue;
            }

            var fullDueDateNotice = new FullDueDateNotice
            {
                Detail = detail.Detail,
                Account = detail.Account,
                DueThird = detail.DueThird,
                Press = detail.Press,
                ThirdBilled = detail.ThirdBilled,
                Documents = detail.Documents,
                Header = header
            };
            
            results.Add(fullDueDateNotice);
        }
        
        return results;
    }

    public async Task<IList<DepositDetail>> GetDetails(ILanteNiaDal dal, FindOptions detailOptions, FindOptions headerOptions = null, bool withDocuments = false)
    {
        IThirdBankAccountManager thirdBankAccountManager = new ThirdBankAccountManager();
        IBankManager bankManager = new BankManager();
        IThirdManager thirdManager = new ThirdManager();
        IDepositManager depositManager = new DepositManager();
        
        // The inner joins keep only details whose header matches headerOptions and whose TIEECH_RD
        // matches a third. The LeftJoin steps keep a detail even when no account, billed third,
        // press third or bank matches. The bank is matched through the account's CODBNQ_BQ.
        // Account is always a new ThirdAccount, even when both its parts are empty.
        IList<DepositDetail> details = await new DepositDetailManager().GetQuery(dal, detailOptions)
            .Join(depositManager.GetQuery(dal, headerOptions), d => d.IDTREM_RE, h => h.IDTREM_RE, (d, h) => d)

            .Join(thirdManager.GetQuery(dal, null), d => new { Third = d.TIEECH_RD }, t => new { Third = t.CODTIE_TI }, (d, t) => new { 
                Detail = d, 
                DueThird = t 
            })
            .LeftJoin(
                thirdBankAccountManager.GetQuery(dal, null),
                d => new
                {
                    Third = d.Detail.TIEECH_RD,
                    Account = d.Detail.CPTTIE_BQ
                },
                b => new
                {
                    Third = b.CODTIE_TI,
                    Account = b.CPTTIE_BQ
                },
                (d, b) => new
                {
                    d.Detail,
                    d.DueThird,
                    Account = b
                }            
            )
            .LeftJoin(
                thirdManager.GetQuery(dal, null),
                d => new
                {
                    Third = d.Detail.TIEFAC_RD
                },
                t => new
                {
                    Third = t.CODTIE_TI
                },
                (d, t) => new
                {
                    d.Detail,
                    d.DueThird,
                    d.Account,
                    ThirdBilled = t
                })
            .LeftJoin(
                thirdManager.GetQuery(dal, null),
                d => new
                {
                    Third = d.Detail.TIEPRS_RD
                },
                t => new
                {
                    Third = t.CODTIE_TI
                },
                (d, t) => new
                {
                    d.Detail,
                    d.DueThird,
                    d.Account,
                    d.ThirdBilled,
                    Press = t
                })
            .LeftJoin(
                bankManager.GetQuery(dal, null),
                d => d.Account.CODBNQ_BQ,
                b => b.CODBNQ_BQ,
                (d, b) => new
                {
                    d.Detail,
                    d.DueThird,
                    d.Account,
                    Bank = b,
                    d.ThirdBilled,
                    d.Press
                }            
            )
            .Select(x => new DepositDetail
            {
                Detail = x.Detail,
                Account = new DepositDetail.ThirdAccount
                {
                    Account = x.Account,
                    Bank = x.Bank
                },
                DueThird = x.DueThird,
                Press = x.Press,
                ThirdBilled = x.ThirdBilled
            })
            .ToListAsync();

        // Documents cost a second round trip, so they are loaded only when asked for.
        if (withDocuments)
        {
            await GetDocuments(dal, details);
        }
        
        return details;
    }

    /// <summary>
    /// Holds only the three document columns needed to fill the map.
    /// </summary>
    private record DocumentAbstract(string Type, string Identifier, string DetailId);
    
    private async Task GetDocuments(ILanteNiaDal dal, IList<DepositDetail> details)
    {
        // Contains over this list becomes the filter that limits the document query to these
        // details.
        IEnumerable<string> identifiers = details.Select(x => x.Detail.IDTRDE_RD);
        
        // Throws if two details share the same IDTRDE_RD.
        IDictionary<string, DepositDetail> detailsDictionary = details.ToFrozenDictionary(x => x.Detail.IDTRDE_RD, x => x);
        
        IList<DocumentAbstract> results = await new DepositDetailDocumentManager()
            .GetQuery(dal, null)
            .Where(d => identifiers.Contains(d.IDTRDE_RD))
            .Select(x => new DocumentAbstract(x.TYPDOC_RD, x.IDTDOC_RD, x.IDTRDE_RD))
            .ToListAsync();

        foreach (var doc in results)
        {
            // Every DetailId passed the Contains filter, so the lookup finds a detail.
            var detail = detailsDictionary[doc.DetailId];

            // A detail gets a map here only when at least one document matches it.
            detail.Documents ??= new Dictionary<string, string>();

            // Keyed by type, so a later document of the same type overwrites an earlier one. For
            // example, ids "a" and then "b" of one type leave "b".
            detail.Documents[doc.Type] = doc.Identifier;
        }
    }
}
