using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation.Deposit;

/// <summary>
/// A remittance line with its thirds, the bank account of the due third and its documents by
/// type.
/// </summary>
public class DepositDetail
{
    public premdet Detail { get; set; }

    public ThirdAccount Account { get; set; }

    public ptiersp DueThird { get; set; }

    public ptiersp Press { get; set; }

    public ptiersp ThirdBilled { get; set; }

    public IDictionary<string, string> Documents { get; set; }

    public class ThirdAccount
    {
        public pbnqtie Account { get; set; }

        public pbanque Bank { get; set; }
    }
}

/// <summary>
/// A remittance line with its remittance.
/// </summary>
public class FullDueDateNotice : DepositDetail
{
    public FullDeposit Header { get; set; }
}
