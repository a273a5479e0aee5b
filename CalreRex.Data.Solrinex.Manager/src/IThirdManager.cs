/*
 * Manager contract for gtiersp rows: a prospect list, a batch fetch by a list of codes, and a code
 * list filtered by FindOptions.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IThirdManager
    : IManager<gtiersp, uint>
{
    Task<IList<gtiersp>> GetProspects(ILanteNiaDal dal);
    Task<IList<gtiersp>> GetThirdsByCodes(ILanteNiaDal dal, IList<string> id);
    Task<IList<string>> GetThirdsCodes(ILanteNiaDal dal, FindOptions options);
}
