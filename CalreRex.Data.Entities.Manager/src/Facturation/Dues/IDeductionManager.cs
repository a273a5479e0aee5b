/*
 * Marker contract: IManager over pdetret and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation.Dues;

public interface IDeductionManager : IManager<pdetret, uint>
{
}
