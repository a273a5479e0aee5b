/*
 * Manager contract for gdecisde rows, adding a detail lookup keyed by a type, a number and a code.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IDecisionHelperDetailsManager
    : IManager<gdecisde, uint>
{
    Task<IList<gdecisde>> GetDetails(ILanteNiaDal dal, string type, string number, string code);
}
