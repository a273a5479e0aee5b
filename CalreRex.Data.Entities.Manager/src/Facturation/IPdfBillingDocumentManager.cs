/*
 * Declares one async lookup of a pcaldoc by identifier; the result is not declared nullable.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation;

public interface IPdfBillingDocumentManager : IManager<pcaldoc, uint>
{
    Task<pcaldoc> GetPdf(ILanteNiaDal dal, string identifier);
}
