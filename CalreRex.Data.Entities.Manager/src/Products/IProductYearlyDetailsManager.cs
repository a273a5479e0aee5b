/*
 * Marker contract: IManager over pprovaa and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Products;

public interface IProductYearlyDetailsManager : IManager<pprovaa, uint>
{
}
