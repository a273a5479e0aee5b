/*
 * Title manager contract with the ITabficManager members, adding none.
 */
namespace CalreRex.Data.Entities.Manager.Base;

public interface ITitleManager : ITabficManager
{
}
