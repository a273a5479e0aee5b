/*
 * Declares the manager contract for pmexplo rows, adding nothing to IManager<pmexplo, uint>.
 */
using BriroDor.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Surfaces;

public interface ISharingModeManager : IManager<pmexplo, uint>
{
}
