using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Facturation.Dues;

/// <summary>
/// Represents a combination of refund and discount entities, used when processing full payments.
/// </summary>
/// <param name="Header">The deduction header (detail with discount actions).</param>
/// <param name="Discount">The poolings discount.</param>
/// <param name="Debt">The poolings debt.</param>
internal record Deduction(pdetret Header, pescmpt Discount, psaiatd Debt);
