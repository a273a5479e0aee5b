using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

/// <summary>
/// A remittance with its company, the company bank account, the payment method and, on demand,
/// its lines.
/// </summary>
public class FullDeposit
{
    public prement Header { get; set; }

    public psociet Company { get; set; }

    public CompanyAccount CompanyBankAccount { get; set; }

    public pmodreg PaymentMethod { get; set; }

    public ptiersp Buyer { get; set; }

    public IList<DepositDetail> Details { get; set; }

    public class CompanyAccount
    {
        public pbnqsoc Account { get; set; }

        public pbanque Bank { get; set; }
    }
}
