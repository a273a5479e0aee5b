/*
 * Marker contract: IManager over pmelang and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Parameters;

public interface IMixingAuthorizationManager : IManager<pmelang, uint>
{
}
