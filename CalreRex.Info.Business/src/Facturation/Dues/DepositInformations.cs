using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <summary>
/// Regroups the information related to a deposit, facilitating its manipulation.
/// </summary>
/// <param name="Detail">The deposit detail.</param>
/// <param name="Deposit">The deposit to which the detail belongs.</param>
internal record DepositInformations(
    premdet Detail,
    prement Deposit);
