/*
 * Declares one async call that returns the next decimal identifier for a counter type code and a
 * year.
 */
using CalreRex.Data.Entities.Model;
using BriroDor.Base;

namespace CalreRex.Data.Entities.Manager.Facturation;

public interface ICounterManager : IManager<pcptfac, uint>
{
    Task<decimal> GetNextId(ILanteNiaDal dal, string codeType, string year);
}
