/*
 * Manager contract for gtiersa rows, adding a lookup of the addresses of one third by its code.
 */
using CalreRex.Data.Solrinex.Model;
using Id.Common.Query;
using BriroDor.Base;

namespace CalreRex.Data.Solrinex.Manager;

public interface IThirdAddressManager
    : IManager<gtiersa, uint>
{
    Task<IList<gtiersa>> GetThirdAddresses(ILanteNiaDal dal, string third);
}
