/*
 * Declares the manager contract for papihdr rows, adding nothing to IManager<papihdr, uint>.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Tools;

public interface IExternalApiHeadersManager : IManager<papihdr, uint>
{
}
