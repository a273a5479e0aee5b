/*
 * Marker contract: IManager over pfratyp and uint, adding no members.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Products;

public interface IFractionTypeManager : IManager<pfratyp, uint>
{
}
