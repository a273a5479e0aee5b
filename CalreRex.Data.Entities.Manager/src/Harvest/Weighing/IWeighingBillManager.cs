/*
 * Marker contract: IManager over pbpesee and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Harvest.Weighing;

public interface IWeighingBillManager : IManager<pbpesee, uint>
{
}
