/*
 * Manager contract for gtiersl rows, with one method returning whole link rows and one returning
 * type strings.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IThirdLinkManager
    : IManager<gtiersl, uint>
{
    Task<IList<gtiersl>> GetLinks(ILanteNiaDal dal, string code);
    Task<IList<string>> GetTypes(ILanteNiaDal dal, string code);
}
