/*
 * Builds the small summary objects that the deposit mappers embed: bank account overviews, with
 * the IBAN formatted by PaymentMappingHelper.DisplayIban and the BIC read from the bank row, and
 * code-and-name abstracts of thirds and companies.
 */
using CalreRex.Data.Entities.Manager.Facturation.Deposit;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.Facturation;
using CalreRex.Info.Model.Facturation.Deposit;
using CalreRex.Info.Model.Facturation.Payment;

namespace CalreRex.Info.Mapping.Facturation.Deposit;

internal static class DepositMappingHelper
{
    public static BankAccountOverview? CreateThirdBankAccountOverview(DepositDetail.ThirdAccount? account)
    {
        // A missing wrapper and a wrapper without an account both give null, so a due date notice
        // can carry no bank account.
        if (account == null || account.Account == null)
            return null;
        return new BankAccountOverview()
        {
            Iban = Payment.PaymentMappingHelper.DisplayIban(account.Account),
            Bic = account.Bank.CODBIC_BQ
        };
    }

    public static ThirdAbstract? CreateThirdAbstract(Data.Entities.Model.ptiersp? third)
    {
        if (third == null)
            return null;
        return new ThirdAbstract()
        {
            Code = third.CODTIE_TI,
            Name = third.NOMTIE_TI,
            Title = third.CIVILE_XX
        };
    }

    /// <summary>
    /// Has no null guard, unlike the third version: the account, its Account and its Bank must all
    /// be present.
    /// </summary>
    public static BankAccountOverview CreateCompanyBankAccountOverview(global::CalreRex.Data.Entities.Manager.Facturation.Deposit.FullDeposit.CompanyAccount account)
    {
        return new BankAccountOverview()
        {
            Iban = Payment.PaymentMappingHelper.DisplayIban(account.Account),
            Bic = account.Bank.CODBIC_BQ
        };
    }

    public static CompanyAbstract? CreateCompanyAbstract(Data.Entities.Model.psociet? company)
    {
        if (company == null)
            return null;
        return new CompanyAbstract()
        {
            Code = company.CODSOC_SO,
            Name = company.NOMSOC_SO
        };
    }
}
