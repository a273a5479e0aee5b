using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <summary>
/// Represents banking and payment information for a deduction operation.
/// </summary>
/// <param name="ThirdAccount">The third account that will be credited.</param>
/// <param name="ThirdBank">The third bank that will be credited.</param>
/// <param name="CompanyAccount">The company account that will be debited.</param>
/// <param name="CompanyBank">The company bank that will be debited.</param>
/// <param name="PaymentMethod">The payment method used.</param>
internal record PaymentInformations(
    pbnqtie ThirdAccount,
    pbanque ThirdBank,
    pbnqsoc CompanyAccount,
    pbanque CompanyBank,
    pmodreg PaymentMethod);
