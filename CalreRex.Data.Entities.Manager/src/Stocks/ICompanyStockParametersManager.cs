/*
 * Marker contract: IManager over psocstk and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Stocks;

public interface ICompanyStockParametersManager : IManager<psocstk, uint>
{
}
