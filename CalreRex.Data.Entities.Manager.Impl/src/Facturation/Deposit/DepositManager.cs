/*
 * Loads remittance records joined with their company, company bank account and its bank, payment
 * method and optional buyer, then can attach each remittance's detail lines. GetFullDeposits runs
 * one joined query through the given data access layer and, when details are requested, hands the
 * resulting list to GetDetails. GetDetails fetches the details of all listed remittances in a
 * single query and adds each one to its remittance by identifier, so the returned records are
 * filled in place.
 */
using System.Collections.Frozen;
using System.Linq.Expressions;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Facturation;
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Data.Entities.Manager.Facturation.Payment;
using CalreRex.Data.Entities.Manager.Impl.Entities;
using CalreRex.Data.Entities.Manager.Impl.Facturation.Payment;
using CalreRex.Data.Entities.Model;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Facturation.Deposit;

public class DepositManager : AbstractManager<prement, uint>, IDepositManager
{
   /// <summary>
   /// Inner joins drop any remittance whose company, bank account, bank or payment method has no
   /// match. Only the buyer may be missing. The result is null when the query itself yields null.
   /// </summary>
   public async Task<IList<FullDeposit>?> GetFullDeposits(ILanteNiaDal dal, FindOptions? options, bool withDetails)
   {
      // --- Query principale ------------------------------------------------
      ICompanyManager             compMgr   = new CompanyManager();
      ICompanyBankAccountManager  accountMgr = new CompanyBankAccountManager();
      IBankManager                bankMgr   = new BankManager();
      IPaymentMethodManager       methodMgr = new PaymentMethodManager();
      IThirdManager               thirdMgr  = new ThirdManager();

      // The bank account is matched on the pair of company code and account code, so the same
      // account code under another company does not match.
      IList<FullDeposit>? deposits = await GetQuery(dal, options)
          .Join(
              compMgr.GetQuery(dal),
              d => d.CODSOC_SO,
              c => c.CODSOC_SO,
              (d, c) => new { Company = c, Deposit = d }
          )
          .Join(
              accountMgr.GetQuery(dal),
              d => new { d.Deposit.CODSOC_SO, d.Deposit.CPTSOC_BQ },
              b => new { b.CODSOC_SO, b.CPTSOC_BQ },
              (d, b) => new { d.Company, d.Deposit, BankAccount = b }
          )
          .Join(
              bankMgr.GetQuery(dal),
              d => d.BankAccount.CODBNQ_BQ,
              b => b.CODBNQ_BQ,
              (d, b) => new { d.Company, d.Deposit, d.BankAccount, Bank = b }
          )
          .Join(
              methodMgr.GetQuery(dal),
              d => d.Deposit.CODMRG_MR,
              p => p.CODMRG_MR,
              (d, p) => new { d.Company, d.Deposit, d.BankAccount, d.Bank, Method = p }
          )
          // The buyer is optional, so a remittance without one is kept with a null buyer.
          .LeftJoin(
              thirdMgr.GetQuery(dal, null),
              d => d.Deposit.TIEACH_RE,
              t => t.CODTIE_TI,
              (d, t) => new { d.Company, d.Deposit, d.BankAccount, d.Bank, d.Method, Buyer = t }
          )
          .Select(x => new FullDeposit
          {
              Header         = x.Deposit,
              Company        = x.Company,
              CompanyBankAccount = new FullDeposit.CompanyAccount
              {
                   Account = x.BankAccount,
                   Bank    = x.Bank
              },
              PaymentMethod  = x.Method,
              Buyer          = x.Buyer
          })
         .ReadOnly()
         .ToListAsync();
      if (deposits == null)
      {
         return null;
      }

      // --- Details ----------------------------------------------------------
      if (withDetails)
      {
         // The records are filled in place, so the list returned below already carries its
         // details.
         await GetDetails(dal, deposits);
      }

      return deposits;
   }

   /// <summary>
   /// A null or empty sequence is left untouched and no detail query is run.
   /// </summary>
   private async Task GetDetails(ILanteNiaDal dal, IEnumerable<FullDeposit>? deposits)
   {
      if (deposits is { } d && d.Any())
      {
         IEnumerable<string> keys = d.Select(x => x.Header.IDTREM_RE);
         // Each remittance identifier must be unique in the list, because a duplicate key makes
         // the frozen dictionary build throw.
         IDictionary<string, FullDeposit> index = deposits
             .ToFrozenDictionary(x => x.Header.IDTREM_RE, x => x);

         IDepositDetailManager mgr = new DepositDetailManager();
         FindOptions findOptions     = new FindOptions();
         // One IN criterion over all identifiers fetches every detail in a single query rather
         // than one query per remittance.
         findOptions.Where(Criteria.In(PremdetFields.IDTREM_RE, keys));

         foreach (var detail in await mgr.GetDetails(dal, findOptions, null, true))
         {
            // The IN filter keeps each detail's identifier among the index keys, so this lookup
            // finds its remittance.
            FullDeposit deposit = index[detail.Detail.IDTREM_RE];
            // Details stays null for a remittance with no detail lines, because the list is only
            // created here on its first detail.
            deposit.Details ??= [];
            deposit.Details.Add(detail);
         }
      }
   }

   /// <summary>
   /// A null record gives key 0.
   /// </summary>
   public override uint GetKey(prement? obj) => obj?.NUMENR_XX ?? 0;
}
