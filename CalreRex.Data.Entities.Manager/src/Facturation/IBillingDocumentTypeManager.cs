/*
 * Declares lookups over billing document types (ptypcpt) that resolve a counter type and its
 * FacturationCounter, then build a document prefix from them.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation;

public interface IBillingDocumentTypeManager : IManager<ptypcpt, uint>
{
    Task<IList<string>> GetTypesForNature(ILanteNiaDal dal, IList<string> natures);

    /// <summary>
    /// creditNote defaults to false, so credit notes must be asked for explicitly.
    /// </summary>
    Task<string> GetCounterType(ILanteNiaDal dal, string step, string mode, string model, bool creditNote = false);

    Task<FacturationCounter> GetCounterInformations(ILanteNiaDal dal, string code);

    /// <summary>
    /// Unlike the other members it is synchronous and takes no DAL, working on a FacturationCounter
    /// such as one returned by GetCounterInformations.
    /// </summary>
    string GetNextPrefix(FacturationCounter counter, BillingDocument document);
}
