/*
 * Marker contract: IManager over pescmpt and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation.Dues;

public interface IDiscountManager : IManager<pescmpt, uint>
{
}
