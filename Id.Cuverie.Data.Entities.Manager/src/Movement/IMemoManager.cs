using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "memo" rows.
    /// </summary>
    public interface IMemoManager : IManager<memo, uint>
    {
    }
}
