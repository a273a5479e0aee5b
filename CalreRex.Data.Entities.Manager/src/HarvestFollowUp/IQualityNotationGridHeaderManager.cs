/*
 * Marker contract: IManager over pgnqent and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public interface IQualityNotationGridHeaderManager : IManager<pgnqent, uint>
{
}
