/*
 * Manager contract for gtiersc rows, adding a lookup of contacts by a third code.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IThirdContactManager
    : IManager<gtiersc, uint>
{
    Task<IList<gtiersc>> GetContacts(ILanteNiaDal dal, string codeTiers);
}
