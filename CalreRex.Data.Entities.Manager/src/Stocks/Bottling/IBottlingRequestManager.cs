/*
 * Marker contract: IManager over pdemtir and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Stocks.Bottling;

public interface IBottlingRequestManager : IManager<pdemtir, uint>
{
}
