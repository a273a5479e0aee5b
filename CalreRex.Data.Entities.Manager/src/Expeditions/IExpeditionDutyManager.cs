/*
 * Marker contract: IManager over pexpdaa and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Expeditions;

public interface IExpeditionDutyManager : IManager<pexpdaa, uint>
{
}
