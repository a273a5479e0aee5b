/*
 * Marker contract: IManager over pbpcrqu and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

public interface IWeighingCriterionManager : IManager<pbpcrqu, uint>
{
}
