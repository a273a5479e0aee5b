using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <summary>
/// Represents a payment deadline for a full payment.
/// </summary>
/// <param name="Deadline">The payment deadline.</param>
/// <param name="Payment">The payment information.</param>
/// <param name="Invoice">The invoice to be paid.</param>
/// <param name="Deduction">The deduction information (if applicable).</param>
internal record FullPaymentDeadline(
    pechrem Deadline,
    PaymentInformations Payment,
    InvoiceData Invoice,
    Deduction? Deduction);
