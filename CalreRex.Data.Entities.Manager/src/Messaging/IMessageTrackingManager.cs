/*
 * Marker contract: IManager over psuimsg and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Messaging;

public interface IMessageTrackingManager : IManager<psuimsg, uint>
{
}
