/*
 * Marker contract: IManager over pmculpa and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface ILinkPaletteBatchManager : IManager<pmculpa, uint>
{
}
