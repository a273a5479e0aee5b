/*
 * Groups the pcalrib, pcalech and pcalent entities of one invoice.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Info.Business.Facturation.Dues;

internal record InvoiceData(
    pcalrib Payment,
    pcalech DueDates,
    pcalent Header);
