/*
 * Manager contract for gparcat rows, adding a lookup by category string through a caller-supplied
 * DAL.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface ICategoryParameterManager
    : IManager<gparcat, uint>
{
    Task<IList<gparcat>> GetListParCat(ILanteNiaDal dal, string category);
}
