/*
 * Marker contract: IManager over ptiersa and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Entities;

public interface IThirdAddressManager : IManager<ptiersa, uint>
{
}
